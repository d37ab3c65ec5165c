/*
 * These tests cover UiController, AudioController, ResourceManager and several scene components.
 * Each test builds its own GameObjects, prefabs and resources on Host, then steps simulated time
 * and reads back positions, volumes, sizes and texture offsets. Tests that call Host.Reset instead
 * of Stage.Boot build their components directly and do not go through GameManager. With Host's
 * frame stepping, ShowFPS counts 50 frames in one second, and the per-frame values the other tests
 * expect follow from that same stepping.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The older services (UiController, AudioController, ResourceManager) and the scene components with a rule of their own.</summary>
public class ServicesTests
{
    /// <summary>
    /// Creates a mono clip of seconds × 1000 samples at 1000 Hz, so its length equals seconds (0.5
    /// gives 500 samples). The clip is registered as a resource under its path, which is also its
    /// name.
    /// </summary>
    static AudioClip Clip(string path, float seconds)
    {
        AudioClip clip = AudioClip.Create(path, (int)(seconds * 1000), 1, 1000, false);
        Host.RegisterResource(path, clip);
        return clip;
    }

    [Fact]
    public void AWindowOpensFromItsPrefabHidesReopensAsTheSamePanelAndIsDestroyedWithTheOthers()
    {
        Stage.Boot(AppRunModle.DeveloperMode);
        Stage.Start(1);
        // The controller prefab supplies the UICamera, UIScaleRoot, UIEffectRoot and
        // AlertPanelRoot nodes; the window is checked below to be parented under UIScaleRoot.
        Host.RegisterPrefab("Base/UIController", () =>
        {
            GameObject root = new GameObject("UIController", typeof(UIRoot));
            Stage.Node(root, "UICamera", typeof(Camera));
            Stage.Node(root, "UICamera/UIScaleRoot/UIEffectRoot");
            Stage.Node(root, "UICamera/UIScaleRoot/AlertPanelRoot");
            return root;
        });
        Host.RegisterPrefab("UI/taskWindow/taskWindow", () =>
        {
            GameObject go = new GameObject("taskWindow", typeof(RectTransform));
            go.AddComponent<PanelBase>().endPosition = new Vector2(200, 100);
            return go;
        });
        UiController ui = UiController.Instance;
        ui.Init();
        // With the screen scale set to 0.5 on both axes, the end position (200, 100) places the
        // window at (100, 50). After 0.2 seconds the root's manualHeight reads 1080.
        ui.screenScaleX = ui.screenScaleY = 0.5f;
        Host.RunSeconds(0.2f);
        Assert.Equal(1080, ui.NGUIroot.manualHeight);

        PanelBase window = ui.openWindow("taskWindow");
        Assert.Same(ui.UIScaleRoot.transform, window.transform.parent);
        Assert.Equal(new Vector3(100, 50, 0), window.transform.localPosition);
        Assert.Equal("taskWindow", window.myWindowName);
        Assert.True(ui.isWindowActive("taskWindow"));
        ui.hideWindowByName("taskWindow");
        Assert.False(ui.isWindowActive("taskWindow"));
        // Reopening a hidden window returns the same instance, placed at the same scaled position.
        Assert.Same(window, ui.openWindow("taskWindow"));
        Assert.True(ui.isWindowActive("taskWindow"));
        Assert.Equal(new Vector3(100, 50, 0), window.transform.localPosition);

        // removeAllWindow destroys the window one frame later, and the next open builds a fresh
        // one from the prefab.
        ui.removeAllWindow(false);
        Host.RunFrames(1);
        Assert.True(window == null);
        Assert.NotNull(ui.openWindow("taskWindow"));
        Assert.True(ui.isWindowActive("taskWindow"));
        Stage.NoExceptions();
    }

    [Fact]
    public void SoundsAndMusicPlayByTheirIdInTheDescriptionAndAMusicChangeFadesOutAndIn()
    {
        Host.Reset();
        // The description maps ids 5, 1001 and 1002 to three clip paths. The assertions show
        // Effect_Soft, BGM_Idle and BGM_Fly resolving to click, home and game.
        Host.RegisterResource("Config/Description", new TextAsset("<transforms>"
            + "<rotation sid=\"5\" name=\"click\" desc=\"\" asset=\"Sounds/click\"/>"
            + "<rotation sid=\"1001\" name=\"home\" desc=\"\" asset=\"Sounds/home\"/>"
            + "<rotation sid=\"1002\" name=\"game\" desc=\"\" asset=\"Sounds/game\"/></transforms>"));
        Clip("Sounds/click", 0.5f);
        AudioClip home = Clip("Sounds/home", 30f);
        AudioClip game = Clip("Sounds/game", 30f);
        GameObject go = new GameObject("AudioController", typeof(AudioSource));
        AudioController audio = go.AddComponent<AudioController>();
        AudioSource music = go.GetComponent<AudioSource>();

        audio.PlayUISound(SoundTypeEnum.Effect_Soft);
        // Sound effects play on child sources named by index: "0" for the first, "1" for the next.
        AudioSource sound = go.transform.Find("0").GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        // The 0.5-second click clip has finished by 0.6 seconds.
        Host.RunSeconds(0.6f);
        Assert.False(sound.isPlaying);

        audio.PlayUISound(SoundTypeEnum.BGM_Idle);
        Host.RunSeconds(1.1f);
        Assert.Same(home, music.clip);
        Assert.True(music.isPlaying);
        // A music change first fades the old clip out: home is still playing at 0.5 seconds with
        // its volume below 0.6. It then switches to game, whose volume is below 1 at 1.5 seconds
        // and reaches 1 by 2.5 seconds.
        audio.PlayUISound(SoundTypeEnum.BGM_Fly);
        Host.RunSeconds(0.5f);
        Assert.Same(home, music.clip);
        Assert.True(music.volume < 0.6f);
        Host.RunSeconds(1f);
        Assert.Same(game, music.clip);
        Assert.True(music.isPlaying && music.volume < 1f);
        Host.RunSeconds(1f);
        Assert.Equal(1f, music.volume);

        // With the effect volume at 0, the next effect on source "1" does not play.
        audio.SetAudioVolume(0f);
        audio.PlayUISound(SoundTypeEnum.Effect_Soft);
        Assert.False(go.transform.Find("1").GetComponent<AudioSource>().isPlaying);
        // A music volume of 0.5 caps the fade-in: three seconds after switching back, home plays
        // at exactly 0.5.
        audio.SetMusicVolum(0.5f);
        audio.PlayUISound(SoundTypeEnum.BGM_Idle);
        Host.RunSeconds(3f);
        Assert.Same(home, music.clip);
        Assert.Equal(0.5f, music.volume);
        Stage.NoExceptions();
    }

    [Fact]
    public void AnEngineBlendTurnsBackFromWhereItStandsAndANewFaultStartsAtItsFirstMultiplier()
    {
        Host.Reset();
        ParticleSystem island = new GameObject("island", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        island.startSize = 2f;
        IslandEngineController islandEngine = island.gameObject.AddComponent<IslandEngineController>();
        GameObject body = new GameObject("body", typeof(MeshRenderer));
        ParticleSystem jet = Stage.Child(body.transform, "jet", 0, 0, 0, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        jet.startSize = 2f;
        EngineEffectController engine = jet.gameObject.AddComponent<EngineEffectController>();
        // Two frames let both controllers start before any state is changed.
        Host.RunFrames(2);

        islandEngine.changeEngineState(IslandEngineController.e_state.e_susp);
        engine.changeEngineState(EngineEffectController.e_state.e_susp);
        Host.RunSeconds(0.5f);
        // After 0.5 seconds in susp and 0.5 seconds in fly, both sizes lie between 1.7 and 1.8.
        // The blend back to fly therefore begins from the size reached in susp, not from a fixed
        // starting size.
        islandEngine.changeEngineState(IslandEngineController.e_state.e_fly);
        engine.changeEngineState(EngineEffectController.e_state.e_fly);
        Host.RunSeconds(0.5f);
        Assert.InRange(island.startSize, 1.7f, 1.8f);
        Assert.InRange(jet.startSize, 1.7f, 1.8f);

        engine.changeEngineState(EngineEffectController.e_state.e_fault, 1f, new[] { 0.2f, 0.4f, 0.6f, 0.8f });
        Host.RunFrames(3);
        engine.changeEngineState(EngineEffectController.e_state.e_fly);
        // The new fault with the single multiplier 0.5 gives 2 × 0.5 = 1 after one frame, so it
        // starts at its own first multiplier and does not carry on from where the earlier fault's
        // sequence stood.
        engine.changeEngineState(EngineEffectController.e_state.e_fault, 1f, new[] { 0.5f });
        Host.RunFrames(1);
        Assert.Equal(1f, jet.startSize);
        Stage.NoExceptions();
    }

    [Fact]
    public void AModelWritesItsArraysAsJson()
    {
        DescriptionModel model = new DescriptionModel();
        // Arrays are written as "name":[...] with no spaces, and each Vector3 becomes an object
        // holding x, y and z.
        Assert.Equal("\"a\":[1,2]", model.FormatJson("a", new[] { 1, 2 }));
        Assert.Equal("\"v\":[{\"x\":1,\"y\":2,\"z\":3}]", model.FormatJson("v", new[] { new Vector3(1, 2, 3) }));
    }

    [Fact]
    public void ShowFPSCountsTheFramesOfEachSecond()
    {
        Host.Reset();
        GameObject go = new GameObject("FPS");
        Text text = Stage.Node(go, "root/FPSText", typeof(Text)).GetComponent<Text>();
        go.AddComponent<ShowFPS>();
        Host.RunSeconds(1.1f);
        // One second of Host frames counts 50, so the text reads FPS:50 once the first second has
        // passed.
        Assert.Equal("FPS:50", text.text);
    }

    [Fact]
    public void TexturesScrollWithTimeAndFrameStripsStepAtTheirRateFromWhenTheyAreMade()
    {
        Host.Reset();
        TextureOffset offset = new GameObject("offset", typeof(MeshRenderer)).AddComponent<TextureOffset>();
        offset.mainSpeedU = 0.1f;
        offset.bumpSpeedV = 0.2f;
        Host.RunSeconds(22.6f);
        Material scroll = offset.GetComponent<Renderer>().material;
        // The offsets equal Time.time × speed exactly even after 22.6 seconds, so they are
        // computed from elapsed time rather than added up frame by frame.
        Assert.Equal(Time.time * 0.1f, scroll.GetTextureOffset("_MainTex").x);
        Assert.Equal(Time.time * 0.2f, scroll.GetTextureOffset("_BumpMap").y);

        TextureOffsetAnimation animation = new GameObject("animation", typeof(MeshRenderer)).AddComponent<TextureOffsetAnimation>();
        animation.fps = 10;
        animation.mainTexMove = true;
        animation.offsetSpeed = new Vector2(0.5f, 0);
        FightRollingCtrl rolling = new GameObject("rolling").AddComponent<FightRollingCtrl>();
        rolling.m_mat = new Material(Shader.Find("Particles/Additive"));
        rolling.m_row = 8;
        Host.RunSeconds(1f);
        Vector2 strip = animation.GetComponent<Renderer>().material.mainTextureOffset;
        // One second after creation, the strip offset is y = -10 and x = 0.5, and the eight-row
        // material's x offset is 4/8.
        Assert.Equal(-10f, strip.y, 3);
        Assert.Equal(0.5f, strip.x, 3);
        Assert.Equal(4 / 8f, rolling.m_mat.mainTextureOffset.x);
        Host.RunSeconds(0.8f);
        // At 1.8 seconds the eight-row offset is back to 0.
        Assert.Equal(0f, rolling.m_mat.mainTextureOffset.x);
    }

    [Fact]
    public void AnEffectHidesAfterItsLifeTimeFromTheLastStartAndIsDestroyedOneParticleLifetimeAfterItsLoopIsUnchecked()
    {
        Host.Reset();
        Host.RegisterPrefab("Effects/smoke", () =>
        {
            GameObject go = new GameObject("smoke", typeof(ParticleSystem));
            go.GetComponent<ParticleSystem>().startLifetime = 0.5f;
            Stage.Child(go.transform, "sparks", 0, 0, 0, typeof(ParticleSystem));
            return go;
        });
        // CreateEffect instantiates the Effects/smoke prefab and returns its DestroySelf
        // component, which the effect list tracks.
        DestroySelf effect = ResourceManager.Instance.CreateEffect("smoke", "Effects/smoke");
        ParticleSystem sparks = effect.transform.Find("sparks").GetComponent<ParticleSystem>();
        effect.lifeTime = 1f;
        effect.StartEffect();
        Host.RunSeconds(0.5f);
        // A restart at 0.5 seconds moves the deadline: the effect is still active 0.9 seconds
        // after the restart and hidden 1.1 seconds after it, even though 1.4 seconds have passed
        // since the first start.
        effect.StartEffect();
        Host.RunSeconds(0.9f);
        Assert.True(effect.gameObject.activeSelf);
        Host.RunSeconds(0.2f);
        Assert.False(effect.gameObject.activeSelf);

        effect.gameObject.SetActive(true);
        effect.UncheckLoopAndDispose();
        // The loop flag is cleared on the root particle system and on the child system.
        Assert.False(effect.GetComponent<ParticleSystem>().loop || sparks.loop);
        // The destroy lands between 0.4 and 0.6 seconds, matching the root's startLifetime of 0.5.
        // The effect is then gone from effectList.
        Host.RunSeconds(0.4f);
        Assert.True(effect != null);
        Host.RunSeconds(0.2f);
        Assert.True(effect == null);
        Assert.Empty(ResourceManager.Instance.effectList);
        Stage.NoExceptions();
    }

    [Fact]
    public void ADropGrowsHoldsThenFallsAndShrinksAndHidesAtTheEndUntilReset()
    {
        Host.Reset();
        GameObject go = new GameObject("drop");
        DropWater drop = new DropWater();
        drop.Init(0.5f, 0.5f, 0f, 1f, -10f, 1f, go);
        // Each tick advances the drop by 0.125 seconds, so the assertions below fall at 0.25,
        // 0.75, 1.5 and 2.0 seconds.
        void Tick(int count) { for (int i = 0; i < count; i++) drop.DoFixUpdate(0.125f); }

        Tick(2);
        Assert.Equal(0.5f, go.transform.localScale.x);
        Assert.Equal(0f, drop.Pos.y);
        // By six ticks the drop has reached full scale and has started to fall; the fall begins
        // with the fourth tick.
        Tick(4);
        Assert.Equal(1f, go.transform.localScale.x);
        Assert.True(drop.Pos.y < 0f);
        Tick(6);
        Assert.Equal(0.5f, go.transform.localScale.x);
        Assert.True(drop.IsVisible);
        // At tick 16 the scale reaches 0, the drop is finished and hidden, and y equals ½ × (-10)
        // × t² with t = 1.625.
        Tick(4);
        Assert.Equal(0f, go.transform.localScale.x);
        // 13 ticks of fall at -10: the tick that reaches createTime falls too.
        Assert.Equal(-5f * 1.625f * 1.625f, drop.Pos.y, 4);
        Assert.True(drop.DropFinish);
        Assert.False(drop.IsVisible);

        drop.ResetData(0.5f, 0.5f, 0.2f, 1f, -10f, 1f);
        Assert.True(drop.IsVisible && !drop.DropFinish);
        // The reset shows its third argument, 0.2, as the scale straight away and makes the drop
        // visible again.
        Assert.Equal(0.2f, go.transform.localScale.x);
    }

    [Fact]
    public void TheHandMovesBackAndForthBetweenItsTwoPointsEveryHalfSecond()
    {
        Host.Reset();
        Transform parent = new GameObject("guide").transform;
        parent.position = new Vector3(1000, 0, 0);
        Transform hand = Stage.Child(parent, "hand", 0, 0, 0, typeof(HandSelfMove)).transform;
        // The parent sits at x = 1000, while the checks read local positions: (52, 50) at 0.5
        // seconds, x = 72 at 0.7 seconds, and (102, 100) at 1.0 second.
        Host.RunSeconds(0.5f);
        Assert.Equal(52f, hand.localPosition.x, 0);
        Assert.Equal(50f, hand.localPosition.y, 0);
        Host.RunSeconds(0.2f);
        Assert.Equal(72f, hand.localPosition.x, 0);
        Host.RunSeconds(0.3f);
        Assert.Equal(102f, hand.localPosition.x, 0);
        Assert.Equal(100f, hand.localPosition.y, 0);
    }
}
