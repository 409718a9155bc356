/*
 * Fills a Text with localization entry 430, turning literal backslash-n sequences into real line
 * breaks.
 */
using UnityEngine;
using UnityEngine.UI;
using Utility;

public class Thanks : MonoBehaviour
{
    public Text Message;

    void Start()
    {
        Message.text = Localization.Instance.GetLocalizationDataByID(430).Replace("\\n", System.Environment.NewLine);
    }
}
