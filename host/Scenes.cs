// The scenes, built in code as their scene files would hold them: the objects with the names,
// tags, components and Inspector fields that the scripts look up or are given. Missing art is a
// blank sprite named after what it shows.
using System;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Utility;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// An unknown name only prints a line, and no objects are built.
        /// </summary>
        public static void Build(string name)
        {
            Console.WriteLine("scene " + name);
            switch (name)
            {
                case "Opening": Opening(); break;
                case "Menu": Menu(); break;
                case "Chapter": Chapter(); break;
                case "MainGame": MainGame(); break;
                case "GameOver": GameOver(); break;
                case "Win": Win(); break;
                case "Files": Files(); break;
                case "Credits": Credits(); break;
                default: Console.WriteLine("no scene " + name + " in this build"); break;
            }
        }

        /// <summary>
        /// SetParent with false keeps the local transform, so children sit relative to their
        /// parent. The active flag is applied last, so an object built with false starts inactive.
        /// </summary>
        static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            GameObject g = new GameObject(name);
            if (parent != null)
            {
                g.transform.SetParent(parent.transform, false);
            }
            g.SetActive(active);
            return g;
        }

        /// <summary>
        /// Sets only x and y with z = 0. The camera overrides its z afterwards.
        /// </summary>
        static GameObject Obj(string name, GameObject parent, float x, float y)
        {
            GameObject g = Obj(name, parent);
            g.transform.localPosition = new Vector3(x, y, 0);
            return g;
        }

        /// <summary>
        /// A blank sprite that carries only the given name.
        /// </summary>
        static Sprite Art(string name)
        {
            Sprite sprite = new Sprite();
            sprite.name = name;
            return sprite;
        }

        /// <summary>
        /// Names are numbered from 0. For example, ("number ", 10) gives "number 0" to "number 9".
        /// </summary>
        static Sprite[] Art(string prefix, int count)
        {
            Sprite[] sprites = new Sprite[count];
            for (int i = 0; i < count; i++)
            {
                sprites[i] = Art(prefix + i);
            }
            return sprites;
        }

        static Image Picture(GameObject g, string sprite)
        {
            Image image = g.AddComponent<Image>();
            // A null name leaves the Image without a sprite.
            image.sprite = sprite == null ? null : Art(sprite);
            return image;
        }

        static GameObject Button(string name, GameObject parent)
        {
            GameObject g = Obj(name, parent);
            g.AddComponent<Button>();
            // The button's picture is named after the button.
            Picture(g, name);
            return g;
        }

        static Text Label(string name, GameObject parent)
        {
            return Obj(name, parent).AddComponent<Text>();
        }

        /// <summary>
        /// The box starts hidden, with a Text child and one hidden child object for each mode name.
        /// With no modes, Modes is an empty array.
        /// </summary>
        static MessageBox Box(GameObject parent, params string[] modes)
        {
            GameObject g = Obj("MessageBox", parent, false);
            MessageBox box = g.AddComponent<MessageBox>();
            box.MyText = Label("Text", g);
            // Array.ConvertAll keeps the order of the mode names.
            box.Modes = Array.ConvertAll(modes, mode => Obj(mode, g, false));
            return box;
        }

        static void Opening()
        {
            GameObject video = Obj("Video");
            PlayVideoHelper helper = video.AddComponent<PlayVideoHelper>();
            // The helper is given the video name and a 0.5 s delay. A Skip button sits under the
            // video object.
            helper.VideoName = "Opening.mp4";
            helper.DelayTime = 0.5f;
            Button("Skip", video);
        }

        static void Menu()
        {
            Obj("MenuLoadData").AddComponent<MenuLoadData>();

            GameObject menu = Obj("Menu");
            MenuUI ui = menu.AddComponent<MenuUI>();
            ui.AdsBtn = Button("AdsBtn", menu);
            ui.ReStoreBtn = Button("ReStoreBtn", menu);
            ui.CloseBtn = Button("CloseBtn", menu);
            Button("OptionBtn", menu);
            Button("FbBtn", menu);
            Button("RatingBtn", menu);
            // These two objects start hidden.
            ui.IGAversion = Obj("IGAversion", menu, false);
            ui.Beta = Obj("Beta", menu, false);
            // The quit confirmation is a MessageBox with one mode, QuitMode. SpinButtons is given
            // the same box below.
            ui.MessageBox = Box(menu, "QuitMode").gameObject;
            // The option box starts hidden. Its main panel is active inside it, and the language
            // panel starts hidden.
            ui.OptioneBox = Obj("OptionBox", menu, false);
            ui.MainPanel = Obj("MainPanel", ui.OptioneBox);
            Button("LanguageBtn", ui.MainPanel);
            Button("CloseOptionBtn", ui.MainPanel);
            ui.LanguagePanel = Obj("LanguagePanel", ui.OptioneBox, false);
            Button("Chinese", ui.LanguagePanel);
            Button("English", ui.LanguagePanel);

            GameObject cardMove = Obj("MenuCardMove");
            MenuCardMove move = cardMove.AddComponent<MenuCardMove>();
            // Three card sprites, "menu card 0" to "menu card 2". The shown card starts on the
            // first one.
            move.cardSprites = Art("menu card ", 3);
            move.cardMaterials = new Material[] { new Material(), new Material(), new Material() };
            move.CardParticle = Obj("CardParticle", cardMove, false);
            Obj("Card", cardMove).AddComponent<SpriteRenderer>().sprite = move.cardSprites[0];

            GameObject spin = Obj("SpinButtons");
            SpinButtons buttons = spin.AddComponent<SpinButtons>();
            buttons.MessageBox = ui.MessageBox;
            GameObject carousel = Obj("Carousel", spin);
            buttons.RotateObj = carousel.transform;
            string[] entries = { "EndingBtn", "Credits", "Start", "Tutorial", "Files" };
            buttons.BtnObjs = new GameObject[entries.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                // All five entries start at the same point, (640, 360), under the carousel. Each
                // ScrollItem's index equals its place in BtnObjs.
                buttons.BtnObjs[i] = Obj(entries[i], carousel, 640, 360);
                Picture(buttons.BtnObjs[i], entries[i]);
                ScrollItem item = buttons.BtnObjs[i].AddComponent<ScrollItem>();
                item.Itemndex = i;
                item.ControlBtns = buttons;
                item.MoveContent = move;
            }

            Obj("ForTest").AddComponent<ForTest>();
        }

        static void Chapter()
        {
            GameObject g = Obj("Chapter");
            Chapter chapter = g.AddComponent<Chapter>();
            // Ten digit sprites, "number 0" to "number 9", for the two hidden digit objects S and
            // B.
            chapter.allNum = Art("number ", 10);
            chapter.Nums = new GameObject[] { Obj("S", g, false), Obj("B", g, false) };
            chapter.s_B = Picture(chapter.Nums[0], null);
            chapter.B = Picture(chapter.Nums[1], null);
            chapter.Loding = Obj("Loading", g, false);
            // ChapterFlow sends loadMainGame to this object 2 s after the scene starts.
            Obj("ChapterFlow").AddComponent<ChapterFlow>().chapter = chapter;
        }

        static void GameOver()
        {
            GameObject g = Obj("GameOver");
            GameOverUI ui = g.AddComponent<GameOverUI>();
            Button("BackBtn", g);
            Button("RetryBtn", g);
            Button("QuestionnaireBtn", g);
            // The box has no modes. Two buttons are added under it.
            ui.MessageBox = Box(g).gameObject;
            Button("QuestionnaireUrl", ui.MessageBox);
            Button("PlayUnityAd", ui.MessageBox);
        }

        static void Win()
        {
            // The scene named "Win" builds an object called "Ending".
            GameObject g = Obj("Ending");
            EndingUI ui = g.AddComponent<EndingUI>();
            ui.Background = Obj("Background", g);
            Picture(ui.Background, "ending background");
            ui.Vedio = Obj("Video", g, false);
            MessageBox box = Box(g);
            // The box is given the EndingUI, and its text asks whether to remove ads and watch the
            // ending.
            box.EndingUIApi = ui;
            box.MyText.text = "Remove ads and watch the ending?";
            Button("BuyIAPBtn", box.gameObject);
            Button("Back2Menu", box.gameObject);
            ui.MessageBox = box.gameObject;
        }

        static void Files()
        {
            GameObject book = Obj("Book");
            BookController controller = book.AddComponent<BookController>();
            Button("Back", book);

            GameObject head = Obj("Head", book);
            controller.HeadImageHelper = head.AddComponent<HeadImageHelper>();
            string[] names = new DialogueUI_AI_FacePos().Names;
            // One normal and one devil head sprite per character name. The shown head starts on
            // the first normal sprite.
            controller.HeadImageHelper.HeadImageDatas = Array.ConvertAll(names, n => Art(n));
            controller.HeadImageHelper.DevilHeadImageDatas = Array.ConvertAll(names, n => Art("devil " + n));
            head.AddComponent<Image>().sprite = controller.HeadImageHelper.HeadImageDatas[0];

            controller.FileTextHelper = Label("FileText", book).gameObject.AddComponent<FileTextHelper>();

            GameObject ani = Obj("BookAni", book);
            BookAniController aniController = ani.AddComponent<BookAniController>();
            // This Image starts disabled. FilesFlow watches its enabled flag: once it is switched
            // on, FilesFlow turns it off after 0.5 s and shows the page's text.
            ani.AddComponent<Image>().enabled = false;
            aniController.ani = ani.AddComponent<Animator>();
            aniController.AudioPlay = ani.AddComponent<AudioSource>();
            aniController.HeadImagePool = controller.HeadImageHelper;
            // Seven PlayMakerFSM components, each on its own child object under the book
            // animation.
            aniController.PenFsm = Obj("PenFsm", ani).AddComponent<PlayMakerFSM>();
            aniController.FontFsm = Obj("FontFsm", ani).AddComponent<PlayMakerFSM>();
            aniController.HeadFsm = Obj("HeadFsm", ani).AddComponent<PlayMakerFSM>();
            aniController.DevilHeadFsm = Obj("DevilHeadFsm", ani).AddComponent<PlayMakerFSM>();
            aniController.TextFsm = Obj("TextFsm", ani).AddComponent<PlayMakerFSM>();
            aniController.WaxFsm = Obj("WaxFsm", ani).AddComponent<PlayMakerFSM>();
            aniController.BookFsm = Obj("BookFsm", ani).AddComponent<PlayMakerFSM>();
            controller.AniController = aniController;

            // FilesFlow reads AniController in its Start, so AniController must be set before that
            // runs.
            Obj("FilesFlow").AddComponent<FilesFlow>().book = controller;
        }

        static void Credits()
        {
            GameObject g = Obj("Credits");
            // Only a CreditsUI and a Back button.
            g.AddComponent<CreditsUI>();
            Button("Back", g);
        }
    }
}
