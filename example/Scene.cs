// The engine's part: builds the scene the scripts expect (the engine's scene file is not written), runs its frames,
// fires the animation events its clips would fire, and takes typed commands as the player's taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Length of one stepped frame in seconds; Wait divides by it, so "wait 1.5" runs round(1.5 /
    /// (1/60)) = 90 steps.
    /// </summary>
    public const float Frame = 1f / 60f;

    /// <summary>
    /// Each type here gets one object under Root named after it with one component of that type;
    /// that instance is the one Get, Click and Fill hand out for the type.
    /// </summary>
    static readonly Type[] ScriptTypes =
    {
        typeof(PlayerData), typeof(SoundManager), typeof(FDGameService), typeof(MainControl), typeof(LevelSetting),
        typeof(SkillManager), typeof(BeltControl), typeof(BuySkillToGame), typeof(ClickScrollControl),
        typeof(ControlGameType2), typeof(TeaControl), typeof(NickNameManager), typeof(SceneTurntable),
    };

    // Overlays and screens that the scene holds hidden until a script shows them.
    static readonly HashSet<string> Hidden = new HashSet<string>
    {
        "GameUIObj", "ItemMallObj", "LevelSelectObj", "SkillDescriptObj", "BetRollObj", "NickNameUIObj", "UpInfo_BackObj",
        "MainMovieObj", "LevelMovie", "PlayUnlockAnimationObj", "JumpAddMoneyObj", "JumpLessMoneyObj", "JumpLessMoneyObj1",
        "JumpLessMoneyObj2", "WinMoneyObj", "LevelUpAnimObj", "Teach_Type_0", "Teach_Type_2", "Teach_DrinkObj",
        "TeachClickObj", "ClickPerfact", "ClickPerfact_1", "GoodDrinkObj", "CDStartObj", "Type2Obj",
    };

    public readonly GameObject Root;
    /// <summary>
    /// One instance per script type; the two clip-event scripts added near the end of the
    /// constructor are registered here too, so the click command can reach them by type name.
    /// </summary>
    readonly Dictionary<Type, MonoBehaviour> scripts = new Dictionary<Type, MonoBehaviour>();
    /// <summary>
    /// Field-name prefixes mapped to the transform Fill puts matching fields under; an entry only
    /// affects Fill calls made after it is added, so the order of additions in the constructor
    /// decides which scripts it reaches.
    /// </summary>
    readonly Dictionary<string, Transform> parents = new Dictionary<string, Transform>();

    public T Get<T>() where T : MonoBehaviour { return (T)scripts[typeof(T)]; }

    public Scene()
    {
        Engine.Reset();
        Root = new GameObject("Canvas");
        // Root stays inactive while the tree is built, so nothing under it is active in the
        // hierarchy until every field is filled and Root is switched on at the end.
        Root.SetActive(false);
        foreach (Type type in ScriptTypes)
        {
            scripts[type] = (MonoBehaviour)Add(Obj(type.Name, Root.transform), type);
        }
        MainControl main = Get<MainControl>();
        // These and the panels below are set before Fill(main), so Fill skips them as already set
        // and they keep these names and parents; GameUIObj is in Hidden and starts inactive.
        main.MainUIObj = Obj("MainUIObj", Root.transform);
        main.GameUIObj = Obj("GameUIObj", Root.transform);
        main.UpInfoObj = Obj("UpInfoObj", Root.transform);
        foreach (string panel in new[] { "MainInfoObj", "LevelSelectObj", "ItemMallObj", "BetRollObj", "NickNameUIObj" })
        {
            // Each name must be a public field of MainControl, or GetField returns null and
            // SetValue throws; the four panels listed in Hidden start inactive, MainInfoObj
            // active.
            typeof(MainControl).GetField(panel).SetValue(main, Obj(panel, main.MainUIObj.transform));
        }
        // The buy panel is the same object as the mall, so Fill does not make a second one for
        // PlayerData.
        Get<PlayerData>().ItemBuyObj = main.ItemMallObj;
        parents["UpInfo_"] = main.UpInfoObj.transform;
        // Registered before Fill(main), so MainControl's fields named UpInfo_…, Main… or Logo…
        // land under the upper bar or the main info panel instead of Root.
        parents["Main"] = parents["Logo"] = main.MainInfoObj.transform;
        Fill(main, Root.transform);

        BeltControl belt = Get<BeltControl>();
        Fill(belt, main.GameUIObj.transform);
        // Needs Fill(belt) first: it moves EndPosObj, TipPosObj and StartPosObj and adds to
        // BeltObjs and LifeObjs, which Fill creates when unset.
        BuildBelts(belt);
        Fill(Get<TeaControl>(), main.GameUIObj.transform);
        Fill(Get<ClickScrollControl>(), belt.ClickScrollAreaObj.transform);
        ControlGameType2 type2 = Get<ControlGameType2>();
        // Type2Obj is set by hand under the second click area before Fill, so the rest of
        // ControlGameType2's fields go under it; being in Hidden, it keeps all of them hidden with
        // it.
        type2.Type2Obj = Obj("Type2Obj", belt.ClickScrollAreaObjType2.transform);
        Fill(type2, type2.Type2Obj.transform);
        for (int i = 0; i < 20; i++)
        {
            // Twenty inactive items, each added to both lists at the same index, so entry i of
            // SpawnItemRectList is the object of entry i of SpawnItemImageList.
            Image item = Obj("Item" + i, type2.Type2Obj.transform, false).AddComponent<Image>();
            type2.SpawnItemRectList.Add(item.gameObject);
            type2.SpawnItemImageList.Add(item);
        }
        Fill(Get<BuySkillToGame>(), belt.BuySkillObj.transform);

        LevelSetting levels = Get<LevelSetting>();
        levels.LevelMovie = Obj("LevelMovie", Root.transform);
        // Level fields named Anim_Boss…, OutDoor… or InSideBg… go under the level movie, which
        // starts hidden; GameUI… fields go under the game screen.
        parents["Anim_Boss"] = parents["OutDoor"] = parents["InSideBg"] = levels.LevelMovie.transform;
        parents["GameUI"] = main.GameUIObj.transform;
        Fill(levels, main.LevelSelectObj.transform);
        // Runs after Fill(levels) because the cards are built under LevelContentObj, which Fill
        // creates.
        BuildLevels(levels);

        Fill(Get<SkillManager>(), main.ItemMallObj.transform);
        BuildSkills(Get<SkillManager>());
        // Added after Fill(belt), so the belt's own End… fields stay where they were; only the
        // Fill calls below are affected.
        parents["End"] = belt.EndComputerObj.transform;
        NickNameManager nick = Get<NickNameManager>();
        Fill(nick, main.NickNameUIObj.transform);
        BuildRanks(nick);
        SceneTurntable turntable = Get<SceneTurntable>();
        turntable.needle = Obj("needle", main.BetRollObj.transform);
        TweenRotation spin = turntable.needle.AddComponent<TweenRotation>();
        // The needle's tween starts disabled, so the needle only turns once a script enables it.
        spin.enabled = false;
        spin.animationCurve = new AnimationCurve(new[] { 0f, 0.5f, 1f }, new[] { 0f, 0.75f, 1f });
        Fill(turntable, main.BetRollObj.transform);
        Fill(Get<PlayerData>(), main.UpInfoObj.transform);
        Fill(Get<FDGameService>(), Root.transform);
        BuildSounds(Get<SoundManager>());

        // The countdown's and the unlock popup's scripts sit on those objects, for their clips' events.
        scripts[typeof(CDTimeOver)] = belt.CDStartObj.AddComponent<CDTimeOver>();
        // This runs after every other Fill, so fields of type CDTimeOver on the scripts filled
        // earlier are not set by Fill.
        Fill(scripts[typeof(CDTimeOver)], belt.CDStartObj.transform);
        scripts[typeof(CloseUnlockAnim)] = levels.PlayUnlockAnimationObj.AddComponent<CloseUnlockAnim>();
        Fill(scripts[typeof(CloseUnlockAnim)], levels.PlayUnlockAnimationObj.transform);
        // Runs last because the clips attach to objects the Fill calls above created, such as
        // CDStartObj and the end movies.
        AddClips();

        // Switching Root on activates the whole tree at once; one frame is then stepped before the
        // first command is read.
        Root.SetActive(true);
        Engine.Step(Frame);
    }

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        // A name in Hidden makes the object start inactive whatever the caller asks, so
        // Obj("GameUIObj", …) always starts inactive.
        go.SetActive(active && !Hidden.Contains(name));
        return go;
    }

    static Component Add(GameObject go, Type type)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }

    /// <summary>Fills each unset public field the way a scene file would.</summary>
    void Fill(object target, Transform parent)
    {
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = field.GetValue(target);
            Type type = field.FieldType;
            // A set field is skipped, except a Unity object that compares equal to null through
            // its overloaded ==, such as a destroyed one, which is filled again.
            if (value != null && !(value is UnityEngine.Object o && o == null)) continue;
            // Fields hidden from the inspector would not be set by a scene file, so they keep what
            // the script gives them.
            if (field.IsDefined(typeof(HideInInspector))) continue;
            // The first parents entry whose key starts the field name wins, else the caller's
            // parent; a GameObject field UpInfo_BackObj filled from MainControl goes under
            // UpInfoObj and starts hidden.
            Transform under = parents.Where(p => field.Name.StartsWith(p.Key)).Select(p => p.Value).FirstOrDefault() ?? parent;
            // UI fields get a new object of the field's name with that component, sprites a bare
            // Sprite named after the field so Show can print it, script-typed fields the shared
            // instance, arrays an empty array and lists a new empty list; any other type is left
            // as it is.
            if (type == typeof(GameObject)) value = Obj(field.Name, under);
            else if (type == typeof(RectTransform)) value = Obj(field.Name, under).transform;
            else if (type == typeof(Image) || type == typeof(Text) || type == typeof(Slider) || type == typeof(Button)) value = Add(Obj(field.Name, under), type);
            else if (type == typeof(Sprite)) value = new Sprite { name = field.Name };
            else if (scripts.ContainsKey(type)) value = scripts[type];
            else if (type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
            else if (typeof(IList).IsAssignableFrom(type)) value = Activator.CreateInstance(type);
            else continue;
            field.SetValue(target, value);
        }
    }

    void BuildBelts(BeltControl belt)
    {
        belt.EndPosObj.transform.localPosition = new Vector3(-600f, 0f, 0f);
        belt.TipPosObj.transform.localPosition = new Vector3(-300f, 0f, 0f);
        belt.StartPosObj.transform.localPosition = new Vector3(600f, 0f, 0f);
        for (int i = 0; i < 8; i++)
        {
            GameObject row = Obj("Belt" + i, Get<MainControl>().GameUIObj.transform);
            // Rows sit at x = -450 + 150·i, that is -450, -300, …, 600, so row 1 is at the tip
            // position and row 7 at the start position.
            row.transform.localPosition = new Vector3(-450f + 150f * i, 0f, 0f);
            row.AddComponent<BeltInformation>().OrginalPosID = i;
            // The dish starts inactive, so its food, though active itself, is out of the hierarchy
            // and out of Show until the dish is shown.
            GameObject dish = Obj("Dish" + i, row.transform, false);
            dish.AddComponent<Image>();
            Obj("Food" + i, dish.transform).AddComponent<Image>();
            Obj("Tip" + i, row.transform, false);
            belt.BeltObjs.Add(row);
        }
        for (int i = 0; i < 3; i++) belt.LifeObjs.Add(Obj("Life" + i, Get<MainControl>().GameUIObj.transform, false));
    }

    static Level NewLevel(string name, int gameType, int artType, int winMoney, float speed, params int[] dishes)
    {
        Level level = new Level { LevelName = name, GameType = gameType, ArtType = artType, WinMoney = winMoney, BeltSpeed = speed };
        // Each dish: type, taps, belts before it.
        for (int i = 0; i + 2 < dishes.Length; i += 3)
        {
            // Triples are read only while a whole triple remains, so trailing values are dropped;
            // every dish gets LastCashCount 2.
            level.LevelSettnig.Add(new DishSetting { Type = dishes[i], ClickCount = dishes[i + 1], Interval = dishes[i + 2], LastCashCount = 2 });
        }
        return level;
    }

    void BuildLevels(LevelSetting levels)
    {
        levels.AllLevelArtString = new[] { "Infinty", "NUTS", "USA", "UFO", "BluseLee", "India", "Casino", "Tokyo", "China", "Toilet", "Itali" };
        // Teach reads as three dishes: type 0 with 3 taps, type 2 with 3 taps and type 1 with 30
        // taps, each with Interval 2.
        levels.LevelDesign.Add(NewLevel("Teach", 0, 0, 500, 200f, 0, 3, 2, 2, 3, 2, 1, 30, 2));
        levels.LevelDesign.Add(NewLevel("Level2", 0, 1, 1000, 200f, 0, 5, 2, 1, 15, 2, 2, 5, 2, 0, 5, 2));
        levels.LevelDesign.Add(NewLevel("USA_0", 0, 2, 1500, 220f, 2, 5, 2, 0, 6, 2, 1, 20, 2, 2, 6, 2, 0, 6, 2));
        levels.LevelDesign.Add(NewLevel("JP_1", 0, 7, 2000, 220f, 0, 0, 2, 0, 0, 2, 0, 0, 2, 0, 0, 2, 0, 0, 2, 0, 0, 2));
        // The only level with GameType 1 and an EatTime; ArtType 7 picks "Tokyo" from the list
        // above. Infinity, GameType -1, has no dishes.
        Level timed = NewLevel("Tokyo_Time", 1, 7, 2500, 240f, 0, 0, 2, 0, 0, 2, 0, 0, 2, 0, 0, 2, 0, 0, 2, 0, 0, 2, 0, 0, 2, 0, 0, 2);
        timed.EatTime = 40;
        levels.LevelDesign.Add(timed);
        levels.LevelDesign.Add(NewLevel("Infinity", -1, 0, 0, 240f));
        for (int i = 0; i < levels.LevelDesign.Count; i++)
        {
            GameObject card = Obj("Level" + i, levels.LevelContentObj.transform);
            // Only card 0 starts unlocked, with its Unlock branch active and its Lock hidden;
            // every other card is the reverse. Clock, Select and New start with their images
            // disabled.
            Obj("Lock" + i, card.transform, i != 0).AddComponent<Image>();
            GameObject open = Obj("Unlock" + i, card.transform, i == 0);
            open.AddComponent<Image>();
            Image picture = Obj("Picture" + i, open.transform).AddComponent<Image>();
            Obj("Clock" + i, picture.transform).AddComponent<Image>().enabled = false;
            Obj("Goal" + i, open.transform).AddComponent<Text>();
            Obj("Payment" + i, open.transform).AddComponent<Text>();
            Obj("Select" + i, open.transform).AddComponent<Image>().enabled = false;
            Obj("New" + i, open.transform).AddComponent<Image>().enabled = false;
        }
    }

    void BuildSkills(SkillManager skills)
    {
        string[][] texts =
        {
            new[] { "Thirst", "每口較不口渴", "每口较不口渴", "Less thirst a tap", "のどが渇きにくい" },
            new[] { "SlowBelt", "輸送帶變慢", "输送带变慢", "Slower belt", "ベルトが遅くなる" },
            new[] { "LessTaps", "點擊次數減少", "点击次数减少", "Fewer taps a dish", "タップ回数が減る" },
            new[] { "Lives", "增加生命", "增加生命", "Extra lives", "ライフが増える" },
            new[] { "Money", "獎金增加", "奖金增加", "More coins on a win", "賞金が増える" },
            new[] { "Perfect", "完美範圍變寬", "完美范围变宽", "Wider perfect window", "パーフェクト範囲が広がる" },
        };
        // Per-level step of each skill's buff, in the order of texts; level n gives step × n, so
        // SlowBelt at level 3 gives 21.
        float[] buffStep = { 10f, 7f, 5f, 1f, 5f, 30f };
        for (int i = 0; i < texts.Length; i++)
        {
            SkillData skill = new SkillData { Name = texts[i][0], Descript_CHT = texts[i][1], Descript_CN = texts[i][2], Descript_En = texts[i][3], Descript_JP = texts[i][4] };
            for (int level = 0; level <= 10; level++)
            {
                // Levels 0 to 10, eleven entries, and only level 10 has no next level; level 3,
                // for one, costs 4000 to upgrade and 800 to use.
                skill.LevelDatas.Add(new LevelData { UpgradeNeedMoney = 1000 * (level + 1), AddBuff = buffStep[i] * level, HasNextLevel = level < 10, UseNeedMoney = 500 + 100 * level });
            }
            skill.SkillIcon = new Sprite { name = "SkillIcon_" + skill.Name };
            // Fill puts each skill's UI fields under its own Skill i object in the mall.
            Fill(skill, Obj("Skill" + i, Get<MainControl>().ItemMallObj.transform).transform);
            skills.AllSkillData.Add(skill);
        }
    }

    void BuildRanks(NickNameManager nick)
    {
        int[] exp = { 100, 300, 600, 1000, 0 };
        int[] bonus = { 500, 1000, 2000, 4000, 0 };
        for (int i = 0; i < exp.Length; i++)
        {
            // Five ranks; the last has no next level and zero exp and bonus. AddBuffValue rises 5
            // a rank (0 to 20) and NickNamePos steps by -120 (0 to -480).
            nick.AllNickLevel.Add(new NickName { UpgradeExp = exp[i], GetBonus = bonus[i], HaveNextLevel = i < exp.Length - 1, AddBuffValue = 5f * i });
            nick.NickNamePos.Add(-120f * i);
            nick.NickNameLevelIcon.Add(new Sprite { name = "Rank_" + i });
            nick.NickNameLevelJapanIcon.Add(new Sprite { name = "RankName_" + i });
            GameObject row = Obj("Rank" + i, nick.PosRect.transform);
            row.AddComponent<Image>();
            NickNameUIItem item = new NickNameUIItem();
            Fill(item, row.transform);
            nick.NickNameUIItems.Add(item);
        }
    }

    static void BuildSounds(SoundManager sound)
    {
        sound.AllEffectSound = Clips("Effect_", 36, 0.5f);
        sound.BgMusic = Clips("Music_", 16, 30f);
        sound.EndGameEffectSound = Clips("EndGame_", 3, 1f);
    }

    static AudioInfo[] Clips(string prefix, int count, float seconds)
    {
        // Mono clips at 44100 Hz with seconds × 44100 samples, 22050 for a 0.5 s effect, named
        // prefix plus index such as Effect_0, the name Show prints.
        return Enumerable.Range(0, count).Select(i => new AudioInfo { clipName = prefix + i, audioClip = AudioClip.Create(prefix + i, (int)(44100 * seconds), 1, 44100, false) }).ToArray();
    }

    /// <summary>The scene's animation clips, with the events they fire.</summary>
    void AddClips()
    {
        BeltControl belt = Get<BeltControl>();
        CDTimeOver countdown = (CDTimeOver)scripts[typeof(CDTimeOver)];
        // After CDStartObj is shown, ReadyStartAudio fires at 0 s and 1 s,
        // ReadyStartoneSecondAudio at 2 s and CDOver at 3 s; the 0 s event runs on the first frame
        // after showing.
        Clip.On(belt.CDStartObj, 0f, countdown.ReadyStartAudio).At(1f, countdown.ReadyStartAudio).At(2f, countdown.ReadyStartoneSecondAudio).At(3f, countdown.CDOver);
        Clip.On(Get<LevelSetting>().LevelMovie, 3f, Get<LevelSetting>().LevelMoviePlayOver);
        Clip.On(belt.ENDM_SuccessObj, 3f, belt.PlayEndMovieAndReadyToEndComputer);
        Clip.On(belt.ENDM_FailedObj, 3f, belt.PlayEndMovieAndReadyToEndComputer);
        CloseUnlockAnim unlock = (CloseUnlockAnim)scripts[typeof(CloseUnlockAnim)];
        Clip.On(unlock.gameObject, 2f, unlock.CloseUnlockObj);
        Clip.On(Get<TeaControl>().GoodDrinkObj, 1f, Get<TeaControl>().DrinkOver);
        // Floating coin labels and rating marks hide when their clips end.
        PlayerData player = Get<PlayerData>();
        ClickScrollControl bar = Get<ClickScrollControl>();
        ControlGameType2 items = Get<ControlGameType2>();
        foreach (GameObject shown in new[] { player.JumpAddMoneyObj, player.JumpLessMoneyObj, player.JumpLessMoneyObj1, player.JumpLessMoneyObj2,
            bar.ClickPerfact, bar.ClickPerfact_1, items.ClickPerfact, items.ClickPerfact_1, items.StatusObj, items.StatusObj_1 })
        {
            // Each pass's lambda captures its own shown, so each object hides itself one second
            // after it is shown.
            Clip.On(shown, 1f, () => shown.SetActive(false));
        }
        RectTransform marker = bar.MoveItem;
        marker.gameObject.AddComponent<Image>();
        // The timing marker sweeps from -400 to 400 and back, a second each way.
        Clip.On(marker.gameObject, float.MaxValue, null).Pose = t =>
        {
            // The clip never ends and has no events; only Pose runs, and t restarts at each
            // showing, so the sweep starts at -400. t = 0.25 gives phase 200 and x = -200; t = 1.5
            // gives phase 1200 and x = 0; y is kept.
            float phase = t * 800f % 1600f;
            marker.localPosition = new Vector3(phase < 800f ? phase - 400f : 1200f - phase, marker.localPosition.y, 0f);
        };
    }

    /// <summary>Runs one typed command; returns what it prints.</summary>
    public string Run(string line)
    {
        // Empty words are dropped, so a blank line prints nothing; commands read like "click
        // SkillManager.ClickUpgradeBtn 2", "wait 1.5" or "show".
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        try
        {
            switch (words[0])
            {
                case "click": Click(words[1], words.Skip(2).ToArray()); return string.Empty;
                case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return string.Empty;
                case "show": return Show();
                default: return "unknown command: " + words[0] + "\n";
            }
        }
        catch (Exception e)
        {
            // Exceptions from the invoked game method arrive wrapped by reflection, so the inner
            // one's message is printed; a missing argument word throws on words[1] and also lands
            // here.
            return "error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message + "\n";
        }
    }

    public void Wait(float seconds)
    {
        // Rounds to the nearest frame count; a wait under half a frame, or a negative one, steps
        // nothing.
        for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Engine.Step(Frame);
    }

    void Click(string target, string[] args)
    {
        string[] parts = target.Split('.');
        // Matches by simple type name, "SkillManager" in "SkillManager.ClickUpgradeBtn"; a target
        // without a dot throws on parts[1] below.
        MonoBehaviour script = scripts.Where(s => s.Key.Name == parts[0]).Select(s => s.Value).FirstOrDefault();
        if (script == null) throw new ArgumentException("no script " + parts[0]);
        // Takes the first public method, static or instance, with that name and as many parameters
        // as arguments given, so overloads are told apart only by count.
        MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
        if (method == null) throw new ArgumentException("no method " + target + " taking " + args.Length + " arguments");
        object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        method.Invoke(script, values);
    }

    static object Convert(string arg, Type type)
    {
        if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(GameObject))
        {
            GameObject found = GameObject.Find(arg);
            if (found == null) throw new ArgumentException("no active object " + arg);
            return found;
        }
        // Any other parameter type gets the raw string; if it is not a string, Invoke rejects it
        // and Run prints the error.
        return arg;
    }

    /// <summary>Each active object with its text and its enabled image's sprite, then the audio that plays.</summary>
    public string Show()
    {
        StringBuilder text = new StringBuilder();
        Print(Root.transform, 0, text);
        SoundManager sound = Get<SoundManager>();
        // Checked in this order: the three source lists, then the six single sources; each one
        // playing adds a line such as "playing: Music_0".
        foreach (AudioSource source in sound.GoSource.Concat(sound.PassSource).Concat(sound.EndGameSource)
            .Concat(new[] { sound.UIAudioSource, sound.BgAudioSource, sound.BgAudioSource2, sound.UnlockManAudio, sound.Unlock0, sound.Unlock1 }))
        {
            if (source.isPlaying) text.Append("playing: ").Append(source.clip.name).Append('\n');
        }
        return text.ToString();
    }

    static void Print(Transform node, int depth, StringBuilder text)
    {
        // An object inactive itself hides its whole branch, even active children, as with Food0
        // under the hidden Dish0.
        if (!node.gameObject.activeSelf) return;
        // Lines are indented two spaces per depth; an enabled Image prints its sprite's name in
        // brackets, or empty brackets without a sprite, and disabled Text or Image components
        // print nothing.
        text.Append(' ', depth * 2).Append(node.gameObject.name);
        Text label = node.GetComponent<Text>();
        if (label != null && label.enabled) text.Append(" \"").Append(label.text).Append('"');
        Image image = node.GetComponent<Image>();
        if (image != null && image.enabled) text.Append(" [").Append(image.sprite == null ? "" : image.sprite.name).Append(']');
        text.Append('\n');
        for (int i = 0; i < node.childCount; i++) Print(node.GetChild(i), depth + 1, text);
    }
}

/// <summary>An animation clip on an object: it starts each time the object is shown, fires its events on time and
/// poses the object frame by frame.</summary>
public class Clip : MonoBehaviour
{
    /// <summary>
    /// Events as (seconds after showing, action) pairs kept in the order added; several may share a
    /// time and all of them fire.
    /// </summary>
    readonly List<KeyValuePair<float, Action>> events = new List<KeyValuePair<float, Action>>();
    public Action<float> Pose;
    float time;
    /// <summary>
    /// True from OnEnable until the next Update, which then fires only events at time 0 or before
    /// and leaves time at 0.
    /// </summary>
    bool fresh;

    public static Clip On(GameObject target, float end, Action atEnd)
    {
        Clip clip = target.AddComponent<Clip>();
        // Each call adds another Clip component, so one object may carry several clips; a null
        // atEnd adds no event, for a clip driven only by Pose.
        return atEnd == null ? clip : clip.At(end, atEnd);
    }

    public Clip At(float when, Action action)
    {
        events.Add(new KeyValuePair<float, Action>(when, action));
        return this;
    }

    /// <summary>
    /// Runs each time the object is shown, so every showing replays all events from the start.
    /// </summary>
    void OnEnable()
    {
        time = 0f;
        fresh = true;
    }

    void Update()
    {
        float from = time;
        if (!fresh) time += Time.deltaTime;
        // A copy is walked, so an action that adds events to this clip cannot break the loop.
        foreach (KeyValuePair<float, Action> e in events.ToList())
        {
            // An event fires when its time lies in (previous time, new time], both ends raised by
            // 1e-4, so float drift in the summed frame times neither delays it a frame nor fires
            // it twice; once an action hides the object, later events of that frame are skipped.
            if ((fresh ? e.Key <= 0f : e.Key > from + 1e-4f && e.Key <= time + 1e-4f) && gameObject.activeInHierarchy) e.Value();
        }
        fresh = false;
        // Pose gets the time after this frame's events, 0 on the first frame after showing.
        if (Pose != null) Pose(time);
    }
}
