// The card table (scene MainGame), built as its scene file would hold it. The player's hand is
// at the bottom, AI_1 on the left, AI_2 on the right; the camera looks at them from z = -10.
using System.Collections.Generic;
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the card table scene and then wires MainGameFlow to it. The flow is added last so
        /// that every object it is given already exists. Its Start then sends setAI_style,
        /// now_Start, a deal and reChoice to these objects.
        /// </summary>
        static void MainGame()
        {
            GameObject camera = Obj("Main Camera", null, 0, 0);
            camera.tag = "MainCamera";
            camera.transform.localPosition = new Vector3(0, 0, -10);
            camera.AddComponent<Camera>();
            // The camera target is a separate object at the camera's position, z -10.
            Obj("CameraTarget", null, 0, 0).AddComponent<TargetPosChange>().transform.localPosition = new Vector3(0, 0, -10);

            GameObject gm = Obj("GM");
            gm.tag = "GM";
            gm.AddComponent<GM>();

            // The three seats: player at (0, -3), AI_1 at (-4.5, 1.5), AI_2 at (4.5, 1.5). The AI
            // hands share the tag "AIs", and their cards are tagged AI_1 or AI_2.
            Card player = Hand("Player", "Player", "Untagged", 0, -3);
            Card ai1 = Hand("AI_1", "AIs", "AI_1", -4.5f, 1.5f);
            Card ai2 = Hand("AI_2", "AIs", "AI_2", 4.5f, 1.5f);
            Player playerControl = player.gameObject.AddComponent<Player>();
            // The seats form a ring. Together with the two AI() calls below, each seat's Target is
            // the seat before it in the player, AI_1, AI_2 order, and its nextOne is the seat
            // after it.
            playerControl.Target = ai2.gameObject;
            playerControl.nextOne = ai1.gameObject;

            GameObject status = Obj("PlayMakerStatusController");
            PlayMakerStatusController controller = status.AddComponent<PlayMakerStatusController>();
            // Character places sit two units above their AI's hand. AIcontroller.changeFace looks
            // for the character as their first child.
            controller.AI_1_Pos = Obj("AI_1_Pos", null, -4.5f, 3.5f).transform;
            controller.AI_2_Pos = Obj("AI_2_Pos", null, 4.5f, 3.5f).transform;
            controller.allAI = new GameObject[6];
            // Six characters, taken in the order of the shared Names list. Each gets six face
            // sprites named "<name> face 0" to "<name> face 5" and starts on face 0.
            string[] names = new DialogueUI_AI_FacePos().Names;
            for (int i = 0; i < controller.allAI.Length; i++)
            {
                string name = names[i];
                GameObject character = Obj(name);
                AIchangeFace faces = character.AddComponent<AIchangeFace>();
                faces.otherFace = Art(name + " face ", 6);
                character.AddComponent<SpriteRenderer>().sprite = faces.otherFace[0];
                EngineLoop.MakeAsset(character);
                controller.allAI[i] = character;
            }
            // Each life group is three child objects. RoundOver counts the active ones.
            controller.playerLifePoint = Lives("PlayerLives", status);
            controller.AI_1_LifePoint = Lives("AI_1_Lives", status);
            controller.AI_2_LifePoint = Lives("AI_2_Lives", status);
            // The effect sprites follow the skill order Doubt, Nervous, Smirk.
            controller._skillEffect = new Sprite[] { Art("Doubt effect"), Art("Nervous effect"), Art("Smirk effect") };
            controller._skillShow = Picture(Obj("SkillShow", status, false), null);
            controller._skillTable = Obj("SkillTable", status, false);
            string[] skills = { "Doubt", "Nervous", "Smirk", "Cancel" };
            controller._skillBtns = new GameObject[3];
            controller.skill_name = new Text[4];
            // All four buttons get a name label. Only Doubt, Nervous and Smirk go into _skillBtns,
            // so Cancel is left out of that array.
            for (int i = 0; i < skills.Length; i++)
            {
                GameObject button = Button(skills[i], controller._skillTable);
                controller.skill_name[i] = Label("Name", button);
                if (i < 3)
                {
                    controller._skillBtns[i] = button;
                }
            }
            controller.AIs_Mask = new Material[] { new Material(), new Material() };
            // NextUI and Thanks both start hidden. At the end of the last round, RoundOver shows
            // one of them.
            controller.nextUI = Obj("NextUI", status, false);
            Button("NextLevel", controller.nextUI);
            Button("ToMenu", controller.nextUI);
            GameObject thanks = Obj("Thanks", status, false);
            thanks.AddComponent<Thanks>().Message = Label("Message", thanks);
            Button("ThanksBtn", thanks);
            Button("Ending", thanks);

            AI(ai1, player, ai2, controller.AI_1_Pos);
            AI(ai2, ai1, player, controller.AI_2_Pos);

            // The AI hand starts at (0, -1). Its cardPos and _midPos arrays come sized from the
            // component, and this code only fills them.
            GameObject hand = Obj("AI_Hand", null, 0, -1);
            AI_Hand_toPlayer handControl = hand.AddComponent<AI_Hand_toPlayer>();
            hand.AddComponent<SpriteRenderer>();
            handControl.Player = player.gameObject;
            handControl.skillTable = controller._skillTable;
            for (int i = 0; i < handControl.cardPos.Length; i++)
            {
                // Card places step 0.5 to the right from x = -3 at y = -2. For example, Pos0 is at
                // -3 and Pos6 at 0.
                handControl.cardPos[i] = Obj("Pos" + i, hand, i * 0.5f - 3, -2).transform;
            }
            for (int i = 0; i < handControl._midPos.Length; i++)
            {
                // Middle places step one unit from x = -2.5 at y = -1.
                handControl._midPos[i] = Obj("Mid" + i, hand, i - 2.5f, -1).transform;
            }

            GameObject clockObj = Obj("Clock", null, 6, -3);
            Clock clock = clockObj.AddComponent<Clock>();
            clock.AniFsm = clockObj.AddComponent<PlayMakerFSM>();
            clock.Arrow = Obj("Arrow", clockObj);

            GameObject choiceObj = Obj("Choice");
            Choice choice = choiceObj.AddComponent<Choice>();
            choice.Back = Obj("Back", choiceObj);
            choice.ai_1_pos = controller.AI_1_Pos;
            choice.ai_2_pos = controller.AI_2_Pos;
            choice.allHead = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // Heads sit at x = -300, 0 and 300. The outer two hold the AIs' pictures and the
                // middle one holds the player's.
                choice.allHead[i] = Obj("Head" + (i + 1), choice.Back, i * 300 - 300, 0);
                choice.allHead[i].AddComponent<RandomWhoToStart>().choice = choiceObj;
            }
            choice.AI_head = new Image[] { Picture(choice.allHead[0], null), Picture(choice.allHead[2], null) };
            choice._head = Picture(choice.allHead[1], "player head");

            // The wheel starts inactive. MainGameFlow uses its active state to tell that the next
            // round must be dealt: RoundOver shows the wheel, and the flow's next start hides it.
            GameObject wheelObj = Obj("Wheel", null, false);
            WheelScript wheel = wheelObj.AddComponent<WheelScript>();
            wheel.WheelItems = new WheelItem[3];
            for (int i = 0; i < 3; i++)
            {
                wheel.WheelItems[i] = new WheelItem();
                wheel.WheelItems[i].Element = Obj("Item" + i, wheelObj);
                // Item 0 shows the player's head. The other two items start without a sprite.
                Picture(wheel.WheelItems[i].Element, i == 0 ? "player head" : null);
            }
            wheel.AngleRange = 60;
            wheel.MaxSpeed = 720;
            wheel.MinSpeed = 180;
            wheel.MinuSpeed = 360;
            wheel.ai_1_pos = controller.AI_1_Pos;
            wheel.ai_2_pos = controller.AI_2_Pos;
            wheel.EffectSound = wheelObj.AddComponent<AudioSource>();

            GameObject uiObj = Obj("MainGameUI");
            MainGameUI ui = uiObj.AddComponent<MainGameUI>();
            ui.curtain = Obj("Curtain", uiObj);
            ui.curtain.AddComponent<Animator>();

            GameObject effects = Obj("EffectAudio");
            effects.AddComponent<AudioSource>();
            // The second clip is the one the skills play.
            effects.AddComponent<EffectAudio>().effects = new AudioClip[] { new AudioClip(), new AudioClip() };

            MainGameFlow flow = Obj("MainGameFlow").AddComponent<MainGameFlow>();
            flow.gm = gm.GetComponent<GM>();
            flow.status = controller;
            flow.choice = choice;
            // This order must match NextTurn, which picks hands[0] for the player, hands[1] for
            // AI_1 and hands[2] for AI_2.
            flow.hands = new GameObject[] { player.gameObject, ai1.gameObject, ai2.gameObject };
            flow.hand = handControl;
            flow.ui = ui;
            flow.wheel = wheelObj;
            flow.thanks = thanks;
        }

        // A hand of seven card objects, with the places that one to six cards take: in a two-way
        // round a hand of six draws a seventh card, which stays until its pair drops.
        static Card Hand(string name, string tag, string cardTag, float x, float y)
        {
            // The hand object carries the Card component, and its seven card objects are children.
            GameObject g = Obj(name, null, x, y);
            g.tag = tag;
            Card card = g.AddComponent<Card>();
            // Eight sprites, with the ghost last.
            card.allCard = new Sprite[] { Art("card 1"), Art("card 2"), Art("card 3"), Art("card 4"), Art("card 5"), Art("card 6"), Art("card 7"), Art("ghost") };
            card.cardobj = new List<GameObject>();
            for (int i = 0; i < 7; i++)
            {
                GameObject c = Obj("Card" + (i + 1), g);
                c.tag = cardTag;
                c.AddComponent<SpriteRenderer>();
                c.AddComponent<CardObj>();
                c.AddComponent<makeCardAlpha>();
                // Each card gets a 1 x 1.4 collider.
                c.AddComponent<BoxCollider>().size = new Vector3(1, 1.4f, 1);
                card.cardobj.Add(c);
            }
            // A lone card takes the single centre place.
            card.C1_transform = Places(g, 1)[0];
            card.C2_transform = Places(g, 2);
            card.C3_transform = Places(g, 3);
            card.C4_transform = Places(g, 4);
            card.C5_transform = Places(g, 5);
            card.C6_transform = Places(g, 6);
            return card;
        }

        static Transform[] Places(GameObject hand, int count)
        {
            Transform[] places = new Transform[count];
            for (int i = 0; i < count; i++)
            {
                // Places are centred on the hand, 1.1 units apart. With count 3, x is -1.1, 0 and
                // 1.1; with count 4, x is -1.65, -0.55, 0.55 and 1.65.
                places[i] = Obj("C" + count + "_" + (i + 1), hand, (i - (count - 1) / 2f) * 1.1f, 0).transform;
            }
            return places;
        }

        static GameObject[] Lives(string name, GameObject parent)
        {
            // A group object under the parent holds the three life objects.
            GameObject g = Obj(name, parent);
            return new GameObject[] { Obj("Life1", g), Obj("Life2", g), Obj("Life3", g) };
        }

        // An AI beside its hand: whom it draws from, who comes next, its character's place,
        // its hand picture and its speech bubble.
        static void AI(Card card, Card target, Card nextOne, Transform place)
        {
            AIcontroller ai = card.gameObject.AddComponent<AIcontroller>();
            ai.Target = target.gameObject;
            ai.nextOne = nextOne.gameObject;
            ai.AI_Pos = place;
            // The name comes from the hand object, for example "AI_1 hand". AI_Hand_toPlayer gets
            // this sprite and layer 10 when the AI draws from the player.
            ai.handSprite = Art(card.name + " hand");
            ai.handOrderLayer = 10;
            // Bubble and head start hidden. skill_success_Speak shows the bubble.
            GameObject bubble = Obj("Bubble", card.gameObject, false);
            bubble.AddComponent<Animator>();
            bubble.AddComponent<Image>();
            ai.dialogue = bubble.AddComponent<DialogueAI_UI_effect>();
            ai.dialogue._head = Picture(Obj("Head", bubble, false), card.name + " bubble head");
        }
    }
}
