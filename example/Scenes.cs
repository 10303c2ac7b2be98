// The build's scenes, built in code as the engine would load them from scene files: every object
// that a script finds by name or holds in a field, with the parts, tags and positions it uses.
// Sprites are named placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The place in this array is the build index, so privacy is scene 0, where Program.Start
    /// begins; the names are what SceneManager.LoadScene(string) looks up.
    /// </summary>
    public static readonly (string name, Action build)[] All =
    {
        ("privacy", Privacy), ("splash", Splash), ("selection", Selection), ("spa", Spa),
        ("makeup", Makeup), ("LoadingScene", Loading), ("menu", Menu),
    };

    /// <summary>
    /// The parent is set before localPosition, so x and y end up relative to the parent; an
    /// inactive object stays in the world list and Engine.FindAny still finds it.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static AudioSource Sound(string name, GameObject parent = null) => Obj(name, 0, 0, parent).AddComponent<AudioSource>();
    static ParticleSystem Fx(string name, GameObject parent = null) => Obj(name, 0, 0, parent).AddComponent<ParticleSystem>();

    static GameObject Art(GameObject go, float alpha)
    {
        var renderer = go.AddComponent<SpriteRenderer>();
        renderer.color = new Color(1, 1, 1, alpha);
        renderer.sprite = new Sprite(go.name);
        return go;
    }

    /// <summary>
    /// Reuses a BoxCollider already there, so a second call resizes instead of adding another; the
    /// engine reads only x and y of size, times the object's scale.
    /// </summary>
    static GameObject Box(GameObject go, float size, bool trigger = false, bool on = true)
    {
        var box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
        box.size = new Vector3(size, size, 1);
        box.isTrigger = trigger;
        box.enabled = on;
        return go;
    }

    /// <summary>
    /// The 0.8 box lets a host click reach the object, since Engine sends OnMouseDown only to
    /// objects with an enabled collider.
    /// </summary>
    static GameObject Button(string name, float x, float y, GameObject target, string message, object argument = null, bool on = true)
    {
        var button = Box(Obj(name, x, y), 0.8f).AddComponent<tk2dButton>();
        button.target = target;
        button.message = message;
        button.argument = argument;
        button.enabled = on;
        return button.gameObject;
    }

    /// <summary>Two children: the scripts hide or show the second.</summary>
    static GameObject Holder(string name)
    {
        // Children keep the order they were added in, so GetChild(1) is the panel 2 object.
        var go = Obj(name);
        Obj(name + " panel", 0, 0, go);
        Obj(name + " panel 2", 0, 0, go);
        return go;
    }

    static void Popup()
    {
        // Each scene that calls this gets its own popup object, with its six panels inactive and
        // its Animator disabled.
        var popup = Obj("popup");
        popup.AddComponent<Animator>().enabled = false;
        var p = popup.AddComponent<PopUpScript>();
        p.privacy_policy = Obj("privacy_policy", 0, 0, popup, false);
        p.exit_game = Obj("exit_game", 0, 0, popup, false);
        p.rate_game = Obj("rate_game", 0, 0, popup, false);
        p.PrivacySprites = Obj("PrivacySprites", 0, 0, popup, false);
        p.ExitSprites = Obj("ExitSprites", 0, 0, popup, false);
        p.RateusSprites = Obj("RateusSprites", 0, 0, popup, false);
        p.Android_Rate_us_link = "https://store.example/rate";
        p.IOS_Rate_us_link = "https://apps.example/rate";
        p.Android_MoreGame_link = "https://store.example/more";
        p.IOS_MoreGames_link = "https://apps.example/more";
        p.Android_Privacy_policy_link = "https://store.example/privacy";
        p.IOS_privacy_policy_link = "https://apps.example/privacy";
        p.In_House_Game_links = new[] { "https://games.example/1", "https://games.example/2", "https://games.example/3" };
        p.anim_sound = Sound("anim_sound", popup);
        p.click_sound = Sound("click_sound", popup);
        p.particles = Fx("popup particles", popup);
    }

    static void Privacy()
    {
        var music = Obj("music");
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<BgSoundScript>();
        Popup();
    }

    static void Splash()
    {
        var splash = Holder("splash");
        splash.AddComponent<splashscript>();
        // Hides panel 2; Loading then adds the bar and loader to this scene as well.
        splash.transform.GetChild(1).gameObject.SetActive(false);
        Loading();
    }

    /// <summary>The bar and the loader, with six interstitials and the scenes that SceneNumber picks.</summary>
    static void Loading()
    {
        Obj("bar").AddComponent<Image>();
        var loader = Obj("loader");
        // Six inactive children, ad1 to ad6, kept in that order in the array.
        loader.AddComponent<loading>().intertial = Enumerable.Range(1, 6).Select(i => Obj("ad" + i, 0, 0, loader, false)).ToArray();
        // LoadingScene.SceneNumber indexes this list: 0 selection, 1 makeup, 2 menu, 3 spa.
        loader.AddComponent<LoadingScene>().scenes = new[] { "selection", "makeup", "menu", "spa" };
    }

    static void Selection()
    {
        var s = Holder("selection").AddComponent<selectionscript>();
        s.chr1 = Obj("chr1", -3, -0.55f);
        s.chr2 = Obj("chr2", 3, -0.55f);
        s.n_btn = Obj("n_btn", 5, -3.5f);
        s.b_btn = Obj("b_btn", -5, -3.5f);
        s.titl = Obj("titl", 0, 3.5f);
        s.txt = Obj("txt", 0, 2.5f);
        s.final_p = Fx("final_p");
        s.btn1 = Fx("btn1");
        s.btn2 = Fx("btn2");
        s.c_prt = Fx("c_prt");
        s.clk = Sound("clk");
        s.scmp = Sound("scmp");
        s.nclk = Sound("nclk");
        s.t_sound = Sound("t_sound");
        Popup();
    }

    /// <summary>The soap tiles lie in rows of ten, 0.5 apart, from (-2.25, 0.4) up.</summary>
    public static Vector3 Tile(int r) => new Vector3(-2.25f + (r - 1) % 10 * 0.5f, 0.4f + (r - 1) / 10 * 0.4f, 0);

    static void Spa()
    {
        // spaobj is both the holder and the target that the six buttons send to.
        var spa = Holder("spaobj");
        var s = spa.AddComponent<spascript>();
        Obj("bg");
        Obj("btnclick").AddComponent<AudioSource>();
        Obj("hand", 8, 2.62f);
        // A small trigger box tagged hand_tag, built with its collider off, so it neither overlaps
        // anything nor takes a click until enabled.
        Box(Obj("hand1", 8, -3.84f, tag: "hand_tag"), 0.2f, true, false).AddComponent<soapcollider>();
        // Index 0 is item1, so items[3] below is item4 and items[4] is item5; all six start at (8,
        // -4) with colliders off.
        var items = Enumerable.Range(1, 6).Select(i => Box(Obj("item" + i, 8, -4), 1, false, false)).ToArray();
        items[3].AddComponent<Animator>().enabled = false;
        Art(items[4], 1);
        // A child of item2 at local (0, 6), world (8, 2); while its ParticleSystem plays, Engine
        // sends OnParticleCollision for each non-trigger box it overlaps, and being a trigger it
        // also gets OnTriggerEnter when it starts to overlap a soap tile.
        var spray = Box(Obj("shower_particl", 0, 6, items[1], tag: "water"), 0.6f, true);
        spray.AddComponent<ParticleSystem>();
        spray.AddComponent<particlecolider>();
        s.scr_s = Sound("scissor");
        s.dryr = Sound("dryer");
        s.shwr = Sound("shower_s");
        s.strtnr = Sound("strt_s");
        s.drop = Sound("drop_s");
        s.cmp = Sound("cmplt 1");
        s.scmp = Sound("scmp");
        s.clk = Sound("clk");
        s.nclk = Sound("nclk");
        s.t_sound = Sound("t_sound");
        Fx("Steam");
        Fx("Gud");
        s.bt_prt = Fx("bt_prt");
        s.cmplt = Fx("cmplt");
        s.final_p = Fx("final_p");
        Art(Obj("w_drop", 0, 2), 0);
        Art(Obj("wet-hair", 0, 2), 1);
        Art(Obj("dry-hair", 0, 2), 0);
        Art(Obj("straight-hair", 0, 2), 0);
        Art(Obj("dirty_hair", 0, 2), 1);
        s.drp1 = Art(Obj("drop1", 8, 2, active: false), 1);
        s.drp2 = Art(Obj("drop2", 8, 2, active: false), 1);
        // straightener and curl hair start inactive, while straight hair, a different object from
        // straight-hair, starts active.
        s.straightner = Obj("straightener", 0, 2, active: false);
        s.curl_hair = Obj("curl hair", 0, 2, active: false);
        s.strght_hair = Obj("straight hair", 0, 2);
        // Tile r = 1 lands at (-2.25, 0.4), r = 11 starts the next row at (-2.25, 0.8), and r = 73
        // gives (-1.25, 3.2), the third tile of the eighth row.
        for (int r = 1; r <= 73; r++)
        {
            // Each tile is an unseen trigger tagged soap_mask; with no parent, the position set
            // next is also its world position.
            var tile = Box(Art(Obj("soap1 (" + r + ")", tag: "soap_mask"), 0), 0.3f, true);
            tile.transform.position = Tile(r);
        }
        // Seven slots so button b sits at index b; slot 0 stays null.
        s.g_butn = new GameObject[7];
        // The buttons run down the left side at y = 4.5 - 1.2b, from 3.3 for the first to -2.7 for
        // the sixth; each sends butns_fun_work with its number, and only button 1 starts enabled.
        for (int b = 1; b <= 6; b++) s.g_butn[b] = Button(b.ToString(), -6, 4.5f - b * 1.2f, spa, "butns_fun_work", b, b == 1);
        s.nxt = Button("nxt", 5.5f, -3.5f, spa, "next_button");
        // Inactive from the start, so GameObject.Find misses it and a press on it sends nothing.
        s.nxt.SetActive(false);
        s.txt = Obj("txt", 0, 3.5f);
        s.closed = Obj("closed", 0, 1);
        s.chr1 = Obj("chr1");
        s.chr2 = Obj("chr2");
        Popup();
    }

    static void Makeup()
    {
        var m = Holder("makeup").AddComponent<makeupscript>();
        // Each set holds three sprites named after it, such as lens 0, lens 1 and lens 2.
        Sprite[] Set(string name) => Enumerable.Range(0, 3).Select(i => new Sprite(name + " " + i)).ToArray();
        m.lens = Set("lens");
        m.nckls = Set("necklace");
        m.ering = Set("earring");
        m.crwn = Set("crown");
        m.hair = Set("hair");
        m.lns = Art(Obj("lns", -0.5f, 1), 1);
        m.nckles = Art(Obj("nckles", -0.5f, -2.5f, active: false), 1);
        m.e_ring = Art(Obj("e_ring", -1.5f, 0, active: false), 1);
        m.crown = Art(Obj("crown", -0.5f, 3.5f, active: false), 1);
        m.ghair = Art(Obj("ghair", -0.5f, 2), 1);
        m.chr1 = Obj("chr1");
        m.chr2 = Obj("chr2");
        m.txt = Obj("txt", 0, 3.5f);
        m.closed = Obj("closed", -0.5f, 1);
        m.final_p = Fx("final_p");
        m.b_prt1 = Fx("b_prt1");
        m.b_prt2 = Fx("b_prt2");
        m.cmplt = Fx("cmplt");
        m.cmp = Sound("cmp");
        m.scmp = Sound("scmp");
        m.nclk = Sound("nclk");
        m.clk = Sound("clk");
        m.t_sound = Sound("t_sound");
        foreach (var grid in new[] { "l_grid", "lip_grid", "n_grid", "e_grid", "h_grid", "c_grid" }) Obj(grid, 8, -0.56f);
        m.l_btn = Enumerable.Range(1, 4).Select(i =>
        {
            // Lipstick i sits at (5, 3 - 1.2i), so y runs 1.8, 0.6, -0.6, -1.8, and Drag1.pos
            // records the same point.
            var lipstick = Obj("l" + i, 5, 3 - i * 1.2f, tag: "lips_tag");
            lipstick.AddComponent<Drag1>().pos = new Vector2(5, 3 - i * 1.2f);
            return Box(lipstick, 0.6f);
        }).ToArray();
        for (int i = 1; i <= 4; i++) Art(Obj("lips" + i, -0.5f, -1), 0);
        Fx("Gud");
        Sound("cmplt 1");
        Popup();
    }

    static void Menu()
    {
        var exit = Obj("menu").AddComponent<exit_script>();
        // popup starts inactive, so cont, its child at local x 13.97, is inactive in the hierarchy
        // too.
        exit.popup = Obj("popup", active: false);
        exit.cont = Obj("cont", 13.97f, 0, exit.popup);
        Button("Play", 0, -1, null, null);
        Button("Rate", 0, -2, null, null);
        Button("More", 0, -3, null, null);
    }
}
