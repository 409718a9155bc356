/*
 * Checks the card table's rules end to end in the MainGame scene. Each test seeds Random, loads
 * the scene, moves time and input with host command strings, and then reads hands, the status
 * controller's singleton and objects found by path. Deal fixes an opening: the seed chooses the
 * cards and the roulette wait chooses who starts, and the returned text lets a test check the
 * first turn line. Card value 8 is the ghost: one is dealt, and its last holder loses a life.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UserData;
using Xunit;

// What the card table does, and its rules, through the MainGame scene and the host's commands.
public class CardTableTests : HostSession
{
    // The roulette stops with this head in the middle: wait 4 gives the player, 2.5 AI_1.
    protected string Deal(int seed, float roulette)
    {
        // The seed is set before the scene loads, so the deal and the AI's choices repeat, and
        // each test's seed gives the hands its assertions rely on.
        Random.InitState(seed);
        return Start("MainGame", "wait " + roulette.ToString(System.Globalization.CultureInfo.InvariantCulture), "click Choice", "wait 1.5");
    }

    protected static Card Hand(string name)
    {
        return Find<Card>(name);
    }

    protected static List<int> Cards(string name)
    {
        List<int> cards = new List<int>();
        for (int i = 0; i < Hand(name).getCount(); i++)
        {
            cards.Add(Hand(name).getCardContent(i));
        }
        return cards;
    }

    protected static PlayMakerStatusController Status
    {
        get { return PlayMakerStatusController.instance; }
    }

    [Fact]
    public void TheDealGivesFiveCardsEachLessPairsAndPlacesTheLevelsCharacters()
    {
        UserDataHelper.Instatce.setLevel(2);
        Start("MainGame", "wait 0.1");
        int ghosts = 0;
        foreach (string name in new[] { "Player", "AI_1", "AI_2" })
        {
            List<int> cards = Cards(name);
            // Pairs leave a hand two cards at a time, so five cards end as 5, 3 or 1, always an
            // odd count, and no value repeats in what remains.
            Assert.Equal(1, cards.Count % 2);
            Assert.InRange(cards.Count, 1, 5);
            Assert.Equal(cards.Count, new HashSet<int>(cards).Count);
            ghosts += cards.FindAll(card => card == 8).Count;
        }
        Assert.Equal(1, ghosts);
        // Level 2 seats these two characters, and the one at AI_2's seat is mirrored with an x
        // scale of -1.
        Assert.Equal("Politician(Clone)", Find("AI_1_Pos").transform.GetChild(0).name);
        Assert.Equal("Nurse(Clone)", Find("AI_2_Pos").transform.GetChild(0).name);
        Assert.Equal(-1, Find("AI_2_Pos").transform.GetChild(0).localScale.x);
    }

    [Fact]
    public void TheRouletteStartsTheHeadInTheMiddle()
    {
        Assert.EndsWith("turn Player\n", Deal(1, 4));
        Assert.Equal(0, Find("Head2").transform.localPosition.x);
        Assert.False(Find("Choice/Back").activeSelf);
        Assert.True(Find<Animator>("MainGameUI/Curtain").GetBool("moveUP"));
    }

    [Fact]
    public void ThePlayerDrawsByTwoClicksOrAtRandomAfterFiveSeconds()
    {
        Deal(1, 4);
        int mine = Hand("Player").getCount(), theirs = Hand("AI_2").getCount();
        // The first click on an opponent's card only shows that character's face and starts the
        // clock; a second click on the same card takes it and stops the clock.
        Run("click AI_2/Card1");
        Assert.Equal(theirs, Hand("AI_2").getCount());
        int face = Find<Player>("Player").choiceFace[0];
        Assert.Equal("Fatman face " + face, Find("AI_2_Pos").transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Begin", Find<PlayMakerFSM>("Clock").lastEvent);
        Run("click AI_2/Card1");
        Assert.Equal(theirs - 1, Hand("AI_2").getCount());
        Assert.Equal(mine + 1, Hand("Player").getCount());
        Assert.Equal("Stop", Find<PlayMakerFSM>("Clock").lastEvent);

        Deal(1, 4);
        // Left alone, the player's turn takes nothing and prints nothing for 3 s; by 5 s a card
        // has been taken at random.
        Assert.Equal("", Run("wait 3"));
        Assert.Equal(theirs, Hand("AI_2").getCount());
        Run("wait 2");
        Assert.Equal(theirs - 1, Hand("AI_2").getCount());
    }

    [Fact]
    public void AnAIDrawsFromThePlayerWithTheHandAndFromTheOtherAIAtOnce()
    {
        Deal(3, 2.5f);
        int mine = Hand("Player").getCount(), its = Hand("AI_1").getCount();
        // With seed 3 and wait 2.5, AI_1 starts and draws from the player, and the skill window is
        // printed once the hand has moved for 1 s.
        Assert.Contains("skills", Run("wait 1"));
        // Index 1 is Nervous, the second skill printed: the count rises, that button is disabled,
        // and the card is taken 1 s later.
        Run("send PlayMakerStatusController Skill_Btns 1");
        Assert.Equal(1, Status.skill_used_count);
        Assert.False(Find<Button>("SkillTable/Nervous").enabled);
        Assert.True(Find("AI_1/Bubble").activeSelf);
        Assert.True(Find("SkillShow").activeSelf);
        Run("wait 1");
        Assert.False(Find("SkillShow").activeSelf);
        Assert.Equal(mine - 1, Hand("Player").getCount());
        Assert.Equal(its + 1, Hand("AI_1").getCount());

        Run("wait 0.9");
        its = Hand("AI_1").getCount();
        int next = Hand("AI_2").getCount();
        // About 1 s after that card is taken the next turn starts, and AI_2 takes from AI_1 in the
        // same step that prints its turn, with no hand and no skill window.
        Assert.Equal("turn AI_2\n", Run("wait 0.2"));
        Assert.Equal(its - 1, Hand("AI_1").getCount());
        Assert.Equal(next + 1, Hand("AI_2").getCount());
    }

    [Fact]
    public void TheGhostsLastHolderLosesALife()
    {
        Deal(1, 4);
        string holder = null, output = "";
        // This allows up to 3000 steps of 0.1 s, so 300 s of play, and the holder is whoever last
        // held card 8 before the round ended.
        for (int i = 0; i < 3000 && !output.Contains("round over"); i++)
        {
            foreach (string name in new[] { "Player", "AI_1", "AI_2" })
            {
                holder = Cards(name).Contains(8) ? name : holder;
            }
            output += Run("wait 0.1");
        }
        // Only the holder's entry drops to 2; with holder AI_2, the expected text is Player 3,
        // AI_1 3, AI_2 2.
        string lives = "Player 3, AI_1 3, AI_2 3".Replace(holder + " 3", holder + " 2");
        Assert.Contains("round over, lives: " + lives, output);
        Assert.Equal(1, Cards("Player").Count + Cards("AI_1").Count + Cards("AI_2").Count);
        Assert.False(Find<Animator>("MainGameUI/Curtain").GetBool("moveUP"));
        Assert.True(Find("Wheel").activeSelf);
    }

    [Fact]
    public void ASuccessfulSkillSteersTheAIOntoTheGhost()
    {
        Deal(3, 2.5f);
        Assert.Contains(8, Cards("Player"));
        // Index 0, the first skill printed, steers AI_1 onto the ghost: the card leaves the
        // player, and AI_1's bubble shakes.
        Run("wait 1", "send PlayMakerStatusController Skill_Btns 0", "wait 1");
        Assert.Contains(8, Cards("AI_1"));
        Assert.DoesNotContain(8, Cards("Player"));
        Assert.True(Find<Animator>("AI_1/Bubble").GetBool("shake"));
    }

    [Fact]
    public void NoSkillWindowOnceThreeSkillsAreUsed()
    {
        Deal(3, 2.5f);
        Status.skill_used_count = 3;
        int mine = Hand("Player").getCount();
        // With three skills used, no window is printed, yet the card is still taken within 2 s.
        Assert.Equal("", Run("wait 2"));
        Assert.Equal(mine - 1, Hand("Player").getCount());
    }

    // With this seed the two-way deal after the wheel gives the player six cards, all pairs:
    // the player is out of the round and AI_2, left with the ghost, loses the life.
    [Fact]
    public void AnAIWithNoLivesLeavesTheDealAndTheWheel()
    {
        Deal(180, 4);
        // Three lost lives leave AI_1 with none, so the round ends on the next step, with Item1 of
        // the wheel hidden and Item2 still shown.
        Status.AI_Lose(1);
        Status.AI_Lose(1);
        Status.AI_Lose(1);
        Assert.Contains("round over, lives: Player 3, AI_1 0, AI_2 3", Run("wait 0.1"));
        Assert.False(Find("Wheel/Item1").activeSelf);
        Assert.True(Find("Wheel/Item2").activeSelf);

        SpinTheWheel();
        Assert.True(Status.isStart);
        Assert.Equal(0, Hand("AI_1").getCount());
        Assert.Equal(1, (Hand("Player").getCount() + Hand("AI_2").getCount()) % 2);
        Run("wait 0.9");
        Assert.Empty(Cards("Player"));
        Assert.Contains("round over, lives: Player 3, AI_1 0, AI_2 2", Run("wait 3"));
    }

    // The wheel picks who starts; the flow deals once it has stopped.
    protected void SpinTheWheel()
    {
        Run("send Wheel OnTouchClick");
        // This allows up to 300 steps of 0.1 s. MainGameFlow hides the wheel in the same update
        // that starts the new round and deals, so a hidden wheel means the deal is done.
        for (int i = 0; i < 300 && Find("Wheel").activeSelf; i++)
        {
            Run("wait 0.1");
        }
    }

    // With this seed the two-way deal after the wheel gives the player six cards, no pair
    // among them, and the first turn: the card drawn is a seventh until its pair drops.
    [Fact]
    public void AHandOfSixTakesASeventhCardUntilItsPairDrops()
    {
        Deal(17, 4);
        Status.AI_Lose(1);
        Status.AI_Lose(1);
        Status.AI_Lose(1);
        Run("wait 0.1");
        SpinTheWheel();
        Assert.Equal(6, Hand("Player").getCount());
        Assert.Equal("turn Player\n", Run("wait 1"));
        // Two clicks on the same card take it, making seven; 1 s later its pair drops, leaving
        // five, and the turn passes to AI_2.
        Run("click AI_2/Card1", "click AI_2/Card1");
        Assert.Equal(7, Hand("Player").getCount());
        Run("wait 1");
        Assert.Equal(5, Hand("Player").getCount());
        Assert.Equal("turn AI_2\n", Run("wait 0.2"));
    }

    [Fact]
    public void ALevelEndsInTheNextLevelTheThanksOrGameOver()
    {
        Deal(1, 4);
        for (int i = 0; i < 3; i++)
        {
            Status.AI_Lose(1);
            Status.AI_Lose(2);
        }
        Run("wait 0.1");
        // With both AIs out, the level is won: one win is counted, the next-level panel shows, and
        // NextLevel leads to the Chapter scene.
        Assert.Equal(1, UserDataHelper.Instatce.winCount);
        Assert.True(Find("NextUI").activeSelf);
        Assert.StartsWith("scene Chapter", Run("send PlayMakerStatusController NextLevel"));

        // At level 4 the win completes the game: it is saved as beaten, the thanks panel shows,
        // and its button leads to the menu with the ending button.
        UserDataHelper.Instatce.setLevel(4);
        Deal(1, 4);
        for (int i = 0; i < 3; i++)
        {
            Status.AI_Lose(1);
            Status.AI_Lose(2);
        }
        Run("wait 0.1");
        Assert.True(Status.gameComplete);
        Assert.Equal(1, Saved(UserDataHelper.BeatTheGame));
        Assert.True(Find("Thanks").activeSelf);
        Assert.Contains("scene Menu", Run("send PlayMakerStatusController ThanksBtn"));
        Assert.True(Find("EndingBtn").activeSelf);

        Deal(1, 4);
        for (int i = 0; i < 3; i++)
        {
            Status.Player_Lose();
        }
        Assert.Contains("scene GameOver", Run("wait 0.1"));
    }

    [Fact]
    public void AFourByThreeScreenMovesTheCameraTarget()
    {
        // Each new Host replaces the scene; a 4:3 screen puts the camera target at (0, 1, -13),
        // and a 16:9 screen puts it at (0, 0, -10).
        new GameHost.Host(1024, 768).Start("MainGame");
        Assert.Equal("(0, 1, -13)", Find("CameraTarget").transform.position.ToString());
        new GameHost.Host(1280, 720).Start("MainGame");
        Assert.Equal("(0, 0, -10)", Find("CameraTarget").transform.position.ToString());
    }
}
