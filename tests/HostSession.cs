/*
 * Gives each scene test one Host at 1280 by 720, empty saved data and captured console output. The
 * constructor wipes PlayerPrefs, sets level 0 and points Console at a StringWriter, and Dispose,
 * which xUnit runs after each test, restores the old writer. Run and Start return only what their
 * own call printed.
 */
using System;
using System.IO;
using GameHost;
using UnityEngine;
using UserData;

// A host session as a user runs it: each test starts from empty save data.
public class HostSession : IDisposable
{
    readonly TextWriter m_Console = Console.Out;
    readonly StringWriter m_Output = new StringWriter();
    protected readonly Host host = new Host(1280, 720);

    public HostSession()
    {
        PlayerPrefs.DeleteAll();
        UserDataHelper.Instatce.setLevel(0);
        Console.SetOut(m_Output);
    }

    public void Dispose()
    {
        Console.SetOut(m_Console);
    }

    // What the commands print.
    protected string Run(params string[] commands)
    {
        int start = m_Output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            host.Run(command);
        }
        // Only text added after start is returned. With 40 characters already written,
        // Substring(40) drops them, so earlier commands never leak into the result.
        return m_Output.ToString().Substring(start);
    }

    protected string Start(string scene, params string[] commands)
    {
        int start = m_Output.GetStringBuilder().Length;
        host.Start(scene);
        Run(commands);
        return m_Output.ToString().Substring(start);
    }

    protected static GameObject Find(string path)
    {
        return Host.Find(path);
    }

    protected static T Find<T>(string path)
    {
        return Host.Find(path).GetComponent<T>();
    }

    protected static int Saved(string key)
    {
        return UserDataHelper.Instatce.GetIntUserDataByKey(key);
    }
}
