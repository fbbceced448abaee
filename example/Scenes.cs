// The scenes of the build settings, as the host would load them: for each level the objects that its
// scripts look up, with the names, tags, children and inspector values that the code expects.
using UnityEngine;
using Escenas = GameManager.Escenas;
using Botones = BotonMenu.Botones;

public static class Scenes
{
    public static readonly string[] Levels = { "0.Loading", "1.MainMenu", "2.QuickGame", "3.Championship", "4.Options", "5.Battle", "6.Results", "0.LoadingAssests" };

    private static readonly string[] Boxers = { "Iron Mike", "Kid Dynamo", "El Toro", "Bruno Hammer", "Lucky Lou", "Tank Tanaka", "The Champ" };

    public static void Build(int level)
    {
        switch (level)
        {
            case 0:
                Camera(Escenas.None);
                GameObject manager = Make("GameManager");
                manager.AddComponent<AudioSource>();
                manager.AddComponent<GameManager>();
                Make("GameServices").AddComponent<GameServices>();
                Make("Logo").AddComponent<Logo>();
                break;
            case 7:
                Camera(Escenas.None);
                Boton("Continue", Botones.eIrAEscena, Escenas.MainMenu);
                break;
            case 1:
                MainMenu();
                break;
            case 2:
                QuickGameManager quick = Camera(Escenas.MainMenu).AddComponent<QuickGameManager>();
                quick._enemies = Enemies(false);
                quick._scenarios = Rings();
                quick._skins = Skins();
                quick._topText = Label("Title", "");
                quick._candado = Padlock();
                Picker();
                break;
            case 3:
                ChampionshipGameManager championship = Camera(Escenas.MainMenu).AddComponent<ChampionshipGameManager>();
                championship._enemies = Enemies(true);
                championship._skins = Skins();
                championship._topText = Label("Title", "");
                championship._candado = Padlock();
                Picker();
                break;
            case 4:
                Options();
                break;
            case 5:
                Battle();
                break;
            case 6:
                ResultManager results = Camera(Escenas.MainMenu).AddComponent<ResultManager>();
                results._textLabel = Label("Result", "");
                results._textLabelAuxiliar = Label("Message", "");
                results._worldChampion = Label("WorldChampion", "WORLD CHAMPION");
                results._worldChampion.gameObject.SetActive(false);
                results._enemies = Enemies(false);
                results._rings = Rings();
                results._players = Skins();
                Boton("NextBattle", Botones.eNextBattle);
                results._continueButton = Boton("Retry", Botones.eContinue).gameObject.AddComponent<UIButton>();
                Boton("Back", Botones.eBack);
                break;
        }
    }

    private static void MainMenu()
    {
        Camera(Escenas.None);
        Boton("QuickGame", Botones.eIrAEscena, Escenas.QuickGame);
        Boton("Championship", Botones.eIrAEscena, Escenas.Championship);
        Boton("Options", Botones.eIrAEscena, Escenas.Options);
        Boton("ResetSaveData", Botones.eResetSaveData);
        Make("Menu").AddComponent<GuiManager>();
        Make("Preview").AddComponent<AutoRotate>();

        GoSheets sheets = Make("Sheets").AddComponent<GoSheets>();
        VersionCheck version = Make("Version").AddComponent<VersionCheck>();
        version.version = "1.0";
        version.status = version.gameObject.AddComponent<GUIText>();
        version.sheets = sheets;
        GetStats stats = Make("Stats").AddComponent<GetStats>();
        stats.name = Make("Name").AddComponent<GUIText>();
        stats.stat1 = Make("ATK").AddComponent<GUIText>();
        stats.stat2 = Make("MGC").AddComponent<GUIText>();
        stats.stat3 = Make("DEF").AddComponent<GUIText>();
        stats.sheets = sheets;
        GetTexture texture = Make("NetTexture").AddComponent<GetTexture>();
        texture.nettex = texture.gameObject.AddComponent<GUITexture>();
        texture.sheets = sheets;
    }

    private static void Options()
    {
        OptionManager options = Camera(Escenas.MainMenu).AddComponent<OptionManager>();
        BotonOpciones standard = Make("Standard").AddComponent<BotonOpciones>();
        standard._yoSoy = BotonOpciones.BotonesOpciones.eControlModeBasic;
        options._standardController = standard.gameObject.AddComponent<UIButton>();
        BotonOpciones pro = Make("Pro").AddComponent<BotonOpciones>();
        pro._yoSoy = BotonOpciones.BotonesOpciones.eControlModePro;
        options._proController = pro.gameObject.AddComponent<UIButton>();
        options._standardControllerBackground1 = Label("StandardBackground1", "standard control: selected").gameObject;
        options._standardControllerBackground2 = Label("StandardBackground2", "standard control").gameObject;
        options._proControllerBackground1 = Label("ProBackground1", "pro control: selected").gameObject;
        options._proControllerBackground2 = Label("ProBackground2", "pro control").gameObject;
        Boton("Back", Botones.eBack);
    }

    private static void Battle()
    {
        GameObject camera = Camera(Escenas.Battle);
        camera.AddComponent<GameCamera>()._camPosition = new Vector3(0f, 2f, -4f);
        Make("LevelManager", "LevelManager").AddComponent<LevelManager>();

        GameObject popUp = Make("PopUp", active: false);
        popUp.AddComponent<OnEnableIntersticial>();
        Make("Continue", parent: popUp).AddComponent<BotonPopUp>()._boton = BotonPopUp.BotonesMenuPause.eContinue;
        Make("Retry", parent: popUp).AddComponent<BotonPopUp>()._boton = BotonPopUp.BotonesMenuPause.eRetry;
        Make("Exit", parent: popUp).AddComponent<BotonPopUp>()._boton = BotonPopUp.BotonesMenuPause.eExit;

        ElementoHUD pause = Hud("Pause", ElementoHUD.HUDElements.ePause);
        pause._auxGameObject = popUp;
        camera.GetComponent<AndroidBackButton>().auxGameObject = pause;
        Hud("LifePlayer", ElementoHUD.HUDElements.eLifePlayer).gameObject.AddComponent<UISlider>();
        Hud("StaminaPlayer", ElementoHUD.HUDElements.eStaminaPlayer).gameObject.AddComponent<UISlider>();
        Hud("LifeEnemy", ElementoHUD.HUDElements.eLifeEnemy).gameObject.AddComponent<UISlider>();
        Hud("StaminaEnemy", ElementoHUD.HUDElements.eStaminaEnemy).gameObject.AddComponent<UISlider>();
        Hud("Time", ElementoHUD.HUDElements.eTime).gameObject.AddComponent<UILabel>();
    }

    private static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.tag = tag;
        if (parent != null) made.transform.parent = parent.transform;
        if (!active) made.SetActive(false);
        return made;
    }

    private static GameObject Camera(Escenas back)
    {
        GameObject camera = Make("Main Camera", "MainCamera");
        camera.AddComponent<UnityEngine.Camera>();
        camera.AddComponent<AndroidBackButton>()._indiceDeEscenaAIr = back;
        return camera;
    }

    private static BotonMenu Boton(string name, Botones boton, Escenas scene = Escenas.None)
    {
        BotonMenu button = Make(name).AddComponent<BotonMenu>();
        button._boton = boton;
        button._indiceDeEscenaAIr = scene;
        return button;
    }

    private static UILabel Label(string name, string text)
    {
        UILabel label = Make(name).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    private static ElementoHUD Hud(string name, ElementoHUD.HUDElements element)
    {
        ElementoHUD hud = Make(name).AddComponent<ElementoHUD>();
        hud._me = element;
        return hud;
    }

    private static UISprite Padlock()
    {
        UISprite padlock = Label("Candado", "locked").gameObject.AddComponent<UISprite>();
        padlock.gameObject.SetActive(false);
        return padlock;
    }

    private static void Picker()
    {
        Make("CubeMap", "CubeMap");
        Boton("Left", Botones.eLeft);
        Boton("Right", Botones.eRight);
        Boton("Continue", Botones.eContinue);
        Boton("Back", Botones.eBack);
    }

    /// <summary>"Enemy_Boss" + number + " " + name: the boss number stands at position 10, the name from 12.</summary>
    private static GameObject[] Enemies(bool withRing)
    {
        GameObject[] enemies = new GameObject[Boxers.Length];
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i] = Make("Enemy_Boss" + (i + 1) + " " + Boxers[i], "Enemy");
            enemies[i].transform.position = new Vector3(3f * i, 0f, 0f);
            enemies[i].AddComponent<AiScript>();
            enemies[i].AddComponent<RandomFight>()._delay = 1f;
            if (withRing) Ring("Ring", i, enemies[i]);
        }
        return enemies;
    }

    private static GameObject[] Rings()
    {
        GameObject[] rings = new GameObject[Boxers.Length];
        for (int i = 0; i < rings.Length; i++)
        {
            rings[i] = Ring("Ring_0" + (i + 1), i, null);
            rings[i].transform.position = new Vector3(3f * i, 0f, 10f);
        }
        return rings;
    }

    private static GameObject Ring(string name, int index, GameObject parent)
    {
        GameObject ring = Make(name, parent: parent);
        ring.AddComponent<RingSkybox>()._material = new Material { name = "Skybox_0" + (index + 1) };
        return ring;
    }

    private static GameObject[] Skins()
    {
        GameObject[] skins = new GameObject[Boxers.Length];
        for (int i = 0; i < skins.Length; i++)
        {
            skins[i] = Make("Skin_0" + (i + 1), "Player");
            skins[i].transform.position = new Vector3(3f * i, 0f, 20f);
            skins[i].AddComponent<playerStatus>();
            Make("HUDStandard", parent: skins[i], active: false);
            Make("HUDPro", parent: skins[i], active: false);
        }
        return skins;
    }
}
