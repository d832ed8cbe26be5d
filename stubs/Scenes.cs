// Stand-in for Unity's scene loading (UnityEngine.SceneManagement) and for the game's scenes, which
// are not in the repository: per scene name, Scenes builds just the objects, names, tags, components
// and field references that the scripts look up, in the state the scripts expect.
using System;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }

    public static class Scenes
    {
        public static void Build(string name)
        {
            switch (name)
            {
                case "LogoScreen1": LogoScreen1(); break;
                case "Start_Screen": StartScreen(); break;
                case "Selection_Screen": SelectionScreen(); break;
                case "Game_Screen": GameScreen(); break;
                // Unity only logs an error for a scene that is not in the build; here an unknown
                // name throws, from Boot or from the Frame that ends the frame that asked for it.
                default: throw new ArgumentException("No scene named " + name);
            }
        }

        static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
        {
            var go = new GameObject(name, parent == null) { tag = tag, activeSelf_ = active };
            if (parent != null) go.SetParent(parent);
            return go;
        }

        static T Add<T>(string name, GameObject parent = null, bool enabled = true) where T : Behaviour, new()
        {
            var component = Make(name, parent).AddComponent<T>();
            component.enabled = enabled;
            return component;
        }

        static void Label(GameObject parent, string key, string name = "Text", bool enabled = true)
        {
            var text = Add<Text>(name, parent, enabled);
            text.gameObject.AddComponent<LocalizedText>().key = key;
        }

        static GameObject Reclama(int audioSources)
        {
            var reclama = Make("Reclama");
            reclama.AddComponent<ADS>();
            reclama.AddComponent<ToastMessageScript>();
            for (int i = 0; i < audioSources; i++) reclama.AddComponent<AudioSource>();
            return reclama;
        }

        static void LogoScreen1()
        {
            Make("Initializer").AddComponent<Initializer>();
            Make("Reclama").AddComponent<ADS>();
            var canvas = Make("LogoScreen1Canvas");
            Add<Image>("vibration", canvas, false);
            Add<Image>("sound", canvas);
        }

        /// <summary>The rating dialog prefab: outside the scene, its form present with its components off.</summary>
        static GameObject RatingDialog()
        {
            var dialog = new GameObject("fon_rate", false);
            dialog.AddComponent<Image>();
            dialog.AddComponent<LocalizedSprite>().key = "fon_rate";
            dialog.AddComponent<rate_script>().Send_audio = dialog.AddComponent<AudioSource>();
            Add<Image>("window_rate_2", dialog, false);
            Label(dialog, "rate_text", "text_intro", false);
            Label(dialog, "comment", "text_enter", false);
            Label(dialog, "send", "Text_send", false);
            Add<InputField>("InputField", dialog, false);
            Add<Image>("send", dialog, false);
            return dialog;
        }

        static void StartScreen()
        {
            Make("Main_buttons").AddComponent<Main_button_1>().fon_rate = RatingDialog();
            Reclama(6);
            var canvas = Make("Canvas");
            Make("StartScreenCanvas", canvas);
            Add<Image>("vibration", canvas, false);
            Add<Image>("sound", canvas);
            Label(Add<Image>("Start", canvas).gameObject, "Start");
            Label(Add<Image>("MoreGames", canvas).gameObject, "MoreGames");
            Label(Add<Image>("Rate", canvas).gameObject, "Rate");
            Add<Image>("fon_electric", canvas).gameObject.AddComponent<AudioSource>();
        }

        static GameObject AdPanel(GameObject canvas, string textKey)
        {
            var panel = Make("ADV", canvas, false);
            Label(panel, textKey);
            Label(Add<Image>("Yes", panel).gameObject, "yes");
            Label(Add<Image>("No", panel).gameObject, "no");
            return panel;
        }

        static void SelectionScreen()
        {
            var canvas = Make("Canvas");
            var buttons = Make("Select_buttons").AddComponent<Select_button_1>();
            buttons.ADV = AdPanel(canvas, "ads_text");
            buttons.fon_rate = RatingDialog();
            Reclama(1);
            for (int i = 1; i <= 5; i++) Add<Image>("object_" + i, canvas);
            Add<Image>("Next", canvas, false);
            Add<Image>("lock_2", canvas);
            Add<Image>("lock_5", canvas);
            Add<Scrollbar>("Scrollbar Horizontal", canvas);
            Add<Image>("tutor_swipe", canvas);
        }

        static void GameScreen()
        {
            var canvas = Make("Canvas");
            canvas.AddComponent<CanvasScaler>();
            canvas.AddComponent<option_camera>().canvas = canvas.GetComponent<CanvasScaler>();
            var buttons = Make("Game_buttons").AddComponent<Game_buttons>();
            buttons.ADV = AdPanel(canvas, "ads_text_2");
            buttons.shok_pack = Add<Animator>("shok_pack", canvas, false).gameObject;
            buttons.shok_pack_2 = Add<Animator>("shok_pack_2", canvas, false).gameObject;
            buttons.shok_pack_4_5 = Add<Animator>("shok_pack_4_5", canvas, false).gameObject;
            for (int i = 1; i <= 5; i++)
            {
                Make("shok_1 (" + i + ")", buttons.shok_pack, tag: "shok_1").AddComponent<Image>().enabled = false;
                Make("shok_2 (" + i + ")", buttons.shok_pack_2, tag: "shok_2").AddComponent<Image>().enabled = false;
                if (i <= 3) Make("shok_3 (" + i + ")", buttons.shok_pack_4_5, tag: "shok_3").AddComponent<Image>();
            }
            var reclama = Reclama(5);
            foreach (var crackle in reclama.GetComponents<AudioSource>()[1..4]) crackle.enabled = false;
            Add<Slider>("Slider", canvas).value = 0.1f;
            Add<Text>("Text_indicate", canvas).text = "0 W";
            Add<Image>("BackGround_2", canvas, false);
            Add<Animator>("bar", canvas).SetBool("access", true);
            Add<Image>("lock_volume", canvas);
            for (int i = 2; i <= 5; i++) Add<Image>("lock_color_" + i, canvas);
            for (int i = 1; i <= 5; i++) Add<Image>("color_" + i, canvas);
            Add<Image>("Shoker", canvas);
            Add<Image>("Shoker_3", canvas, false);
            Add<Image>("Shoker_4_5", canvas, false);
            Make("indicate", canvas);
            Add<Image>("shok_bullet", canvas, false);
            Add<Animator>("shok_bullet_pack", canvas);
            Add<RawImage>("Camera", canvas, false);
        }
    }
}
