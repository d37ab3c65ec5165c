/*
 * Runs six lessons as xUnit facts. Each fact builds a small panel and scene through
 * Stage.StartLesson, presses the lesson's buttons and taps its 3-D items, and advances play time
 * with Host. The first callback gets the panel GameObject and the second gets the scene root as
 * look. An optional dictionary passes prefabs in by name. Objects made inside the callbacks are
 * kept in locals declared before the call, so the asserts can reach them after StartLesson
 * returns. Every fact ends with Stage.NoExceptions, so an error logged by the lesson during the
 * run also fails the fact.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 67 to 72, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons67To72Tests
{
    /// <summary>
    /// Path prefix for the lower-left button group. The buttons are created at Left plus a name,
    /// and the same name is later passed to Stage.Click and Stage.Btn.
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>67 JueJu: the oriole button makes the orioles sing; the egret button locks the buttons and sends a flock flying, reused from the pool next time.</summary>
    [Fact]
    public void JueJu()
    {
        // Set inside the scene callback and read by the asserts; pos is the flock's parent, where
        // flocks are spawned and reused.
        JueJu_Item oriole = null;
        Transform pos = null;
        Stage.StartLesson<JueJuPlane>(CoursewareName.JueJu, go =>
        {
            Stage.Button(go, Left + "Oriole", typeof(JueJu_ItemButton), ButtonType.Type1Button);
            // The egret press locks both buttons, and the RunUntil after it waits at most 2 s for
            // the oriole button to come back, so this reset time must stay under that wait.
            Stage.Button(go, Left + "Egret", typeof(JueJu_ItemButton), ButtonType.Type2Button).GetComponent<ItemButton>().ResetTime = 2;
        }, look =>
        {
            oriole = Stage.SceneItem<JueJu_Item>(look, "Scene/HuangLi/Oriole", ButtonType.Type1Button);
            // Gives the oriole an Animator so the test can read its current state after the press.
            oriole.gameObject.AddComponent<Animator>();
            // Both orioles start hidden, and the second has no Animator. The press still goes
            // through it, and NoExceptions at the end would catch a failure there.
            Stage.SceneItem<JueJu_Item>(look, "Scene/HuangLi/NoAnimator", ButtonType.Type1Button).StartHid = oriole.StartHid = true;
            GameObject flock = Stage.Child(look, "Scene/BaiLuPos/BaiLu");
            // The flock has a 1.5 s lifetime; the later RunUntil allows 3 s for it to turn
            // inactive again.
            flock.AddComponent<JueJu_Move>().DesTorytime = 1.5f;
            Stage.Child(flock.transform, "Egret").AddComponent<JueJu_Item>().ButtonType = ButtonType.Type2Button;
            flock.transform.Find("Egret").gameObject.AddComponent<Animator>();
            // The template flock stays inactive as child 0 of pos; the first egret press is
            // expected to add an active copy as child 1.
            flock.SetActive(false);
            pos = flock.transform.parent;
        });
        JueJuPlane plane = Stage.Plane<JueJuPlane>();
        Assert.False(oriole.gameObject.activeSelf);

        Stage.Click(plane, "Oriole");
        Assert.True(oriole.gameObject.activeSelf);
        // Waits just over a second before checking the animator state and the song, so the item's
        // delay has passed.
        Host.RunSeconds(1.05f);
        Assert.True(oriole.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("啼叫") && Stage.Playing(SoundTypeEnum.JueJu_OrioleSound));
        Stage.Click(plane, "Oriole");
        // A second oriole press is expected to hide the bird and stop its song together.
        Assert.False(oriole.gameObject.activeSelf || Stage.Playing(SoundTypeEnum.JueJu_OrioleSound));

        Stage.Click(plane, "Egret");
        Assert.False(Stage.Btn(plane, "Egret").interactable);
        GameObject egrets = pos.GetChild(1).gameObject;
        Assert.True(egrets.activeSelf);
        Host.RunSeconds(1.05f);
        Assert.True(egrets.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("飞行") && Stage.Playing(SoundTypeEnum.JueJu_EgretSound));
        Assert.True(Host.RunUntil(() => Stage.Btn(plane, "Oriole").interactable, 2f));
        Stage.Click(plane, "Oriole");
        Host.RunSeconds(1.05f);
        // The oriole song and the egret sound are expected to play together while the flock is
        // still flying.
        Assert.True(Stage.Playing(SoundTypeEnum.JueJu_OrioleSound) && Stage.Playing(SoundTypeEnum.JueJu_EgretSound));
        Assert.True(Host.RunUntil(() => !egrets.activeSelf && Stage.Btn(plane, "Egret").interactable, 3f));
        Stage.Click(plane, "Egret");
        Assert.True(egrets.activeSelf);
        // Still two children after the second egret press, so the inactive copy was reused and no
        // third flock was made.
        Assert.Equal(2, pos.childCount);
        Stage.NoExceptions();
    }

    /// <summary>68 ShiErYueLingHua: a tapped month card flips and zooms with its narration while the other cards are locked; a tap elsewhere returns it and frees the others.</summary>
    [Fact]
    public void ShiErYueLingHua()
    {
        ShiErYueLingHua_Item january = null, february = null;
        // The lesson needs no extra panel buttons, so the panel callback is null.
        Stage.StartLesson<ShiErYueLingHuaPlane>(CoursewareName.ShiErYueLingHua, null, look =>
        {
            january = Stage.SceneItem<ShiErYueLingHua_Item>(look, "Item/January", ButtonType.Type1Button);
            february = Stage.SceneItem<ShiErYueLingHua_Item>(look, "Item/February", ButtonType.Type2Button);
            // Shifts February 2 units right so the two cards sit apart.
            february.transform.localPosition = Vector3.right * 2;
        });
        Stage.Tap(january);
        Assert.True(Stage.Playing(SoundTypeEnum.ShiErYueLingHua_Card));
        // While January is out, the other card's collider is off, so it can't be tapped.
        Assert.False(february.Collider.enabled);
        Host.RunSeconds(1.1f);
        // Precision 2 rounds both values to two decimals, so any scale from 4.995 up to 5.005
        // passes.
        Assert.Equal(5f, january.transform.localScale.x, 2);
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.ShiErYueLingHua_January), 2f));
        // The January narration must start within 2 s and then end within another 2 s.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.ShiErYueLingHua_January), 2f));

        Stage.TapScreen(Vector3.zero); // the screen corner, where nothing is hit
        Host.RunSeconds(0.55f);
        Assert.Equal(1f, january.transform.localScale.x, 2);
        // After the return, February is tappable again but January's own collider stays off.
        Assert.True(february.Collider.enabled && !january.Collider.enabled);
        Stage.NoExceptions();
    }

    /// <summary>69 JingZhongBaoGuo: the first button has the mother write on Yue Fei's back (panel image, writing animation), the second mounts him for the attack with horse and battle cry; each locks the buttons.</summary>
    [Fact]
    public void JingZhongBaoGuo()
    {
        JingZhongBaoGuo_Item yueFei = null;
        Stage.StartLesson<JingZhongBaoGuoPlane>(CoursewareName.JingZhongBaoGuo, go =>
        {
            Stage.Button(go, Left + "Write", typeof(JingZhongBaoGuo_ItemButton), ButtonType.Type1Button).GetComponent<ItemButton>().ResetTime = 1.5f;
            Stage.Button(go, Left + "Attack", typeof(JingZhongBaoGuo_ItemButton), ButtonType.Type2Button).GetComponent<ItemButton>().ResetTime = 1.5f;
            // The panel's Image field points at a new Image with an Animator, and the Image starts
            // disabled so the Write press can be seen to enable it.
            Image image = go.GetComponent<JingZhongBaoGuoPlane>().Image = Stage.Node(go, "root/Image", typeof(Image), typeof(Animator)).GetComponent<Image>();
            image.enabled = false;
        }, look =>
        {
            yueFei = Stage.SceneItem<JingZhongBaoGuo_Item>(look, "Scene/yufei");
            yueFei.gameObject.AddComponent<Animator>();
            // Hourse and World are the item's field names, filled with plain child nodes.
            yueFei.Hourse = Stage.Child(yueFei.transform, "Horse");
            yueFei.World = Stage.Child(yueFei.transform, "Words");
            // Gives writing and attack one second each.
            yueFei.WriteTime = yueFei.AktTime = 1;
        });
        JingZhongBaoGuoPlane plane = Stage.Plane<JingZhongBaoGuoPlane>();
        Animator animator = yueFei.GetComponent<Animator>();
        Assert.False(plane.Image.enabled);
        Stage.Click(plane, "Write");
        // One frame lets the press take effect before the checks.
        Host.RunFrames(1);
        Assert.True(plane.Image.enabled && plane.Image.GetComponent<Animator>().GetBool("show"));
        // Writing shows the words, sets the Write bool and locks the Attack button.
        Assert.True(yueFei.World.activeSelf && animator.GetBool("Write") && !Stage.Btn(plane, "Attack").interactable);

        Assert.True(Host.RunUntil(() => Stage.Btn(plane, "Attack").interactable, 2f));
        Stage.Click(plane, "Attack");
        Host.RunFrames(1);
        Assert.True(yueFei.Hourse.activeSelf && !yueFei.World.activeSelf && animator.GetBool("Atk"));
        // The test expects the item's world y to be 2.2, to two decimals, once it is mounted.
        Assert.Equal(2.2f, yueFei.transform.position.y, 2);
        Assert.True(Stage.Playing(SoundTypeEnum.JingZhongBaoGuo_Hors));
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.JingZhongBaoGuo_HiaHiaHia), 2f));
        Stage.NoExceptions();
    }

    /// <summary>70 ZhengChengGong: a button reveals its sights one by one with their narration and stays off until reset; reset hides them and frees it.</summary>
    [Fact]
    public void ZhengChengGong()
    {
        ZhengChengGong_Item village = null, lake = null, fruit = null;
        Stage.StartLesson<ZhengChengGongPlane>(CoursewareName.ZhengChengGong, go =>
        {
            // Shows the reset button, which is clicked later under the name ReSetButton.
            Stage.Inspector(go, "ShowResetButton", true);
            Stage.Button(go, Left + "Sights", typeof(ZhengChengGong_ItemButton), ButtonType.Type1Button).GetComponent<ItemButton>().ResetTime = 1;
            Stage.Button(go, Left + "Fruits", typeof(ZhengChengGong_ItemButton), ButtonType.Type2Button).GetComponent<ItemButton>().ResetTime = 1;
        }, look =>
        {
            // The Sights and Fruits containers get items too. The reveal is checked on their
            // children: village Type1, lake Type2, fruit Type4.
            Sight(look, "Scene/Sights", ButtonType.Type1Button);
            Sight(look, "Scene/Fruits", ButtonType.Type2Button);
            village = Sight(look, "Scene/Sights/HuaLianCun", ButtonType.Type1Button);
            // A child without an item sits between the sights, and the sequence is expected to go
            // past it without error.
            Stage.Child(look, "Scene/Sights/Sign"); // a plain child among the sights is passed over
            lake = Sight(look, "Scene/Sights/RiYueTan", ButtonType.Type2Button);
            fruit = Sight(look, "Scene/Fruits/Carambola", ButtonType.Type4Button);
        });
        ZhengChengGongPlane plane = Stage.Plane<ZhengChengGongPlane>();
        Assert.False(village.gameObject.activeSelf || lake.gameObject.activeSelf);

        Stage.Click(plane, "Sights");
        Host.RunFrames(1);
        // In the first frame only the first sight (the village) is shown.
        Assert.True(village.gameObject.activeSelf && !lake.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.ZhengChengGong_Show));
        Host.RunSeconds(1f);
        // After WaitTime (1 s) the lake follows; the fruit sits under Fruits, so the Sights press
        // never shows it.
        Assert.True(lake.gameObject.activeSelf && !fruit.gameObject.activeSelf);
        Host.RunSeconds(0.2f);
        // At 1.2 s the button is still off, even though its ResetTime is 1; only reset frees it.
        Assert.False(Stage.Btn(plane, "Sights").interactable);
        Assert.True(Stage.Btn(plane, "Fruits").interactable);

        Stage.Click(plane, "ReSetButton");
        Assert.False(village.gameObject.activeSelf || lake.gameObject.activeSelf);
        Assert.True(Stage.Btn(plane, "Sights").interactable);
        Stage.NoExceptions();
    }

    /// <summary>
    /// Puts a ZhengChengGong_Item on a new child at path, with its button type and a WaitTime of 1
    /// s.
    /// </summary>
    static ZhengChengGong_Item Sight(Transform look, string path, ButtonType type)
    {
        ZhengChengGong_Item item = Stage.Child(look, path).AddComponent<ZhengChengGong_Item>();
        item.ButtonType = type;
        item.WaitTime = 1;
        return item;
    }

    /// <summary>71 CangJiZaiZi: the first thing shows at start with its animation and loop sound; a tap turns it into its character, stops the sound and locks the camera; another button shows the next thing.</summary>
    [Fact]
    public void CangJiZaiZi()
    {
        CangJiZaoZi_Item fire = null, water = null;
        Stage.StartLesson<CangJiZaoZiPlane>(CoursewareName.CangJiZaiZi, go =>
        {
            Stage.Button(go, Left + "Fire", typeof(CangJiZaoZi_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Water", typeof(CangJiZaoZi_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            fire = Thing(look, "Scene/Fire", ButtonType.Type1Button, SoundTypeEnum.CangJiZaoZi_Fire);
            water = Thing(look, "Scene/Water", ButtonType.Type2Button, SoundTypeEnum.CangJiZaoZi_WaterFall);
        });
        CangJiZaoZiPlane plane = Stage.Plane<CangJiZaoZiPlane>();
        // The scale button is looked up by its full path under the lower-right group.
        GameObject scale = plane.transform.Find("root/Button/DownRightButton/ScaleButton").gameObject;
        // At start the first thing shows its animation child and hides its character; the second
        // thing stays hidden.
        Assert.True(fire.gameObject.activeSelf && fire.ItemGO.activeSelf && !fire.Word.activeSelf && !water.gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.CangJiZaoZi_Fire) && scale.activeSelf);

        Stage.Tap(fire);
        Assert.True(fire.Word.activeSelf && !fire.ItemGO.activeSelf);
        // The loop sound is given up to 2 s to stop after the tap.
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.CangJiZaoZi_Fire), 2f));
        Assert.False(scale.activeSelf);
        TP_Camera camera = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();
        float distance = camera.curDis;
        Stage.Click(plane, "root/Button/DownRightButton/ScaleButton/ZoomInButton");
        // curDis stays the same after ZoomIn, which shows the camera is locked once the character
        // is shown.
        Assert.Equal(distance, camera.curDis);

        Stage.Click(plane, "Water");
        // The Water press swaps the shown thing and starts Water's own loop sound.
        Assert.True(water.gameObject.activeSelf && !fire.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.CangJiZaoZi_WaterFall));
        Stage.NoExceptions();
    }

    /// <summary>
    /// Adds the item, stores its loop sound as an int SoundId, and makes the Word and Animation
    /// children the item shows in turn.
    /// </summary>
    static CangJiZaoZi_Item Thing(Transform look, string path, ButtonType type, SoundTypeEnum sound)
    {
        CangJiZaoZi_Item item = Stage.SceneItem<CangJiZaoZi_Item>(look, path, type);
        item.SoundId = (int)sound;
        item.Word = Stage.Child(item.transform, "Word");
        item.ItemGO = Stage.Child(item.transform, "Animation");
        return item;
    }

    /// <summary>72 FengHuoXiZhuHou: a tapped beacon smokes and the smoke spreads tower to tower both ways; reset clears the smoke, and the next run reuses it.</summary>
    [Fact]
    public void FengHuoXiZhuHou()
    {
        FengHuoXiZhuhou_Item[] beacons = new FengHuoXiZhuhou_Item[3];
        Stage.StartLesson<FengHuoXiZhuHouPlane>(CoursewareName.FengHuoXiZhuHou, go => Stage.Inspector(go, "ShowResetButton", true), look =>
        {
            for (int i = 0; i < 3; i++)
            {
                beacons[i] = Stage.SceneItem<FengHuoXiZhuhou_Item>(look, "Scene/Item/" + i);
                beacons[i].Index = i;
                beacons[i].time = 0.5f;
                // Sets x to 2i − 2, giving −2, 0 and 2, so the three beacons stand apart on one
                // line.
                beacons[i].transform.localPosition = Vector3.right * (2 * i - 2);
            }
            Stage.Child(look, "Scene/TouchPos");
        }, new Dictionary<string, UnityEngine.Object> { ["FengHuoXiZhuHou_Smoke"] = Host.CreatePrefab(() => new GameObject("Smoke")) });
        // Tapping the middle beacon (1) lets the smoke spread to both neighbours, 0 and 2.
        Stage.Tap(beacons[1]);
        Assert.Single(Smoke());
        // The first smoke sits at the tapped beacon.
        Assert.Equal(beacons[1].transform.position, Smoke()[0].transform.position);
        Assert.True(Stage.Playing(SoundTypeEnum.FengHuoXiZhuHou_Show));
        Assert.False(beacons[0].GetComponent<BoxCollider>().enabled);
        // After one beacon time (0.5 s) both neighbours smoke as well: 1 + 2 = 3.
        Host.RunSeconds(0.5f);
        GameObject[] smoke = Smoke();
        Assert.Equal(3, smoke.Length);

        Stage.Click(Stage.Plane<FengHuoXiZhuHouPlane>(), "ReSetButton");
        // Smoke() finds only active objects, so after reset any smoke kept for reuse is inactive
        // and not found.
        Assert.Empty(Smoke());
        Assert.True(beacons[0].GetComponent<BoxCollider>().enabled);
        // Starting from beacon 0, the smoke goes 0 → 1 → 2, so one second covers two 0.5 s steps.
        Stage.Tap(beacons[0]);
        Host.RunSeconds(1f);
        // The arrays must be equal item by item, so the same three smoke objects came back instead
        // of new copies.
        Assert.Equal(smoke, Smoke());
        Stage.NoExceptions();
    }

    static GameObject[] Smoke()
    {
        // FindObjectsOfType skips inactive objects; the results are filtered by clone name and
        // mapped to their GameObjects.
        return Array.ConvertAll(Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "Smoke(Clone)"), t => t.gameObject);
    }
}
