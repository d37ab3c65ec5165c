/*
 * Drives lessons 53 to 59 end to end: each test calls Stage.StartLesson with two callbacks. The
 * first builds the panel's buttons and inspector values. The second builds the 3-D scene nodes
 * that the lesson's items attach to, and stores them in locals the lambdas capture. The test then
 * fetches the lesson panel, clicks its buttons or taps scene items, and advances simulated time
 * with Host.RunUntil or Host.RunSeconds. After that it checks visibility, animator parameters and
 * which SoundTypeEnum sounds are playing, and ends with Stage.NoExceptions. Instrument prepares
 * the lesson 54 instruments with what a tap needs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lessons 53 to 59, each started in PackageMateril mode and driven through its panel and 3-D taps.</summary>
public class Lessons53To59Tests
{
    /// <summary>
    /// Path prefix of the panel's lower-left button group; buttons created under it are later
    /// clicked by their short name, as "Fire" or "Drum".
    /// </summary>
    const string Left = "root/Button/DownLeftButton/";

    /// <summary>53 GuoChunJie: a custom's button shows its scene with its narration, presses wait for the narration, a second press hides it.</summary>
    [Fact]
    public void GuoChunJie()
    {
        // These locals are filled in by the scene callback below; the assertions need StartLesson
        // to have run it, or they would dereference null.
        GuoChunJie_Item fire = null, lantern = null;
        Stage.StartLesson<GuoChunJiePlane>(CoursewareName.GuoChunJie, go =>
        {
            // Each button carries the item-button component and the ButtonType that pairs it with
            // the scene item of the same type built below.
            Stage.Button(go, Left + "Fire", typeof(GuoChunJie_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Lantern", typeof(GuoChunJie_ItemButton), ButtonType.Type3Button);
        }, look =>
        {
            fire = Stage.SceneItem<GuoChunJie_Item>(look, "Scene/Item/Fire", ButtonType.Type1Button);
            lantern = Stage.SceneItem<GuoChunJie_Item>(look, "Scene/Item/Lantern", ButtonType.Type3Button);
        });
        GuoChunJiePlane plane = Stage.Plane<GuoChunJiePlane>();
        // Waits up to 2 s of simulated time for the lesson's background music, then checks that
        // both customs start hidden.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_GuoChunJie), 2f));
        Assert.False(fire.gameObject.activeSelf || lantern.gameObject.activeSelf);

        Stage.Click(plane, "Fire");
        Assert.True(fire.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.GuoChunJie_Firecrackers));
        // This press comes while the firecracker narration still plays, and the lantern must stay
        // hidden; that is how the test checks that presses wait for the narration.
        Stage.Click(plane, "Lantern");
        Assert.False(lantern.gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.GuoChunJie_Firecrackers), 2f));
        // Once the narration has ended, the same press goes through.
        Stage.Click(plane, "Lantern");
        Assert.True(lantern.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.GuoChunJie_Lantern));
        Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.GuoChunJie_Lantern), 2f));
        // A second press on a custom that is already shown hides it again.
        Stage.Click(plane, "Fire");
        Assert.False(fire.gameObject.activeSelf);
        Stage.NoExceptions();
    }

    /// <summary>54 TouLaiDeLuoGu: the gong is chosen at start; a tap strikes it (QiaoLuo, then its sound); the drum button swaps to the drum, struck twice.</summary>
    [Fact]
    public void TouLaiDeLuoGu()
    {
        TouLaiDeLuoGu_Item gong = null, drum = null;
        Stage.StartLesson<TouLaiDeLuoGuPlane>(CoursewareName.TouLaiDeLuoGu, go =>
        {
            Stage.Button(go, Left + "Gong", typeof(TouLaiDeLuoGu_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Drum", typeof(TouLaiDeLuoGu_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            // Both instruments go through Instrument, which sets their strike sounds so the tap
            // checks below can wait for them.
            gong = Instrument(look, "Gong", ButtonType.Type1Button, SoundTypeEnum.TouLaiDeLuoGu_LUO);
            drum = Instrument(look, "Drum", ButtonType.Type2Button, SoundTypeEnum.TouLaiDeLuoGu_GU);
        });
        TouLaiDeLuoGuPlane plane = Stage.Plane<TouLaiDeLuoGuPlane>();
        // The gong is shown from the start without any click, and its introduction sound plays.
        Assert.True(gong.gameObject.activeSelf && !drum.gameObject.activeSelf);
        Assert.True(Stage.Playing(SoundTypeEnum.TouLaiDeLuo));

        Stage.Tap(gong);
        Assert.True(gong.GetComponent<Animator>().GetBool("QiaoLuo"));
        // The strike sound follows the animation after the item's SoundTime of 0.3 s, so the test
        // allows up to 1 s for it.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.TouLaiDeLuoGu_LUO), 1f));

        Stage.Click(plane, "Drum");
        Assert.True(drum.gameObject.activeSelf && !gong.gameObject.activeSelf);
        // Switching instruments plays the drum introduction and opens exactly one EffectPlane.
        Assert.True(Stage.Playing(SoundTypeEnum.TouLaiDeGu) && Stage.Open<EffectPlane>().Length == 1);
        Stage.Tap(drum);
        Assert.True(drum.GetComponent<Animator>().GetBool("QiaoGu"));
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.TouLaiDeLuoGu_GU), 1f));
        Stage.Click(plane, "Gong");
        // Switching back must cut off the drum strike still playing from the tap above.
        Assert.False(Stage.Playing(SoundTypeEnum.TouLaiDeLuoGu_GU));
        Stage.NoExceptions();
    }

    /// <summary>
    /// Attaches a lesson 54 item to Scene/&lt;name&gt; and gives it what a tap needs: an Animator
    /// for the strike flag (QiaoLuo for the gong, QiaoGu for the drum), the strike sound's id, and
    /// a 0.3 s delay before that sound.
    /// </summary>
    static TouLaiDeLuoGu_Item Instrument(Transform look, string name, ButtonType type, SoundTypeEnum strike)
    {
        TouLaiDeLuoGu_Item item = Stage.SceneItem<TouLaiDeLuoGu_Item>(look, "Scene/" + name, type);
        item.gameObject.AddComponent<Animator>();
        item.AudioClipID = (int)strike;
        item.SoundTime = 0.3f;
        return item;
    }

    /// <summary>55 SongLianJieShu: the lantern and snow buttons show their scene, set the reader's animation and his hair; a second press is ignored.</summary>
    [Fact]
    public void SongLianJieShu()
    {
        ShowItem lantern = null, snow = null;
        SongLianJieShu_Item reader = null;
        // One hair texture per button; Assert.Same later checks that the reader's material holds
        // this very texture object, not just an equal one.
        Texture2D[] hair = { new Texture2D(2, 2), new Texture2D(2, 2) };
        Stage.StartLesson<SongLianJieShuPlane>(CoursewareName.SongLianJieShu, go =>
        {
            // The background music is set through the inspector's BGMID, and the test waits for it
            // below.
            Stage.Inspector(go, "BGMID", (int)SoundTypeEnum.BGM_SongLianJieShu);
            Stage.Button(go, Left + "Lantern", typeof(SongLianJieShu_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Snow", typeof(SongLianJieShu_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            lantern = Stage.Node(look.gameObject, "Scene/Item/Lantern", typeof(ShowItem)).GetComponent<ShowItem>();
            snow = Stage.Node(look.gameObject, "Scene/Item/Snow", typeof(ShowItem)).GetComponent<ShowItem>();
            // The item types tie each ShowItem to a button: One to the lantern, Tow to the snow.
            lantern.itemType = ItemType.One;
            snow.itemType = ItemType.Tow;
            // Scene/SongLian gets an Animator and the reader component on the same object, plus a
            // SkinnedMeshRenderer that serves as the hair renderer.
            reader = Stage.Node(look.gameObject, "Scene/SongLian", typeof(Animator)).AddComponent<SongLianJieShu_Item>();
            reader.hair = reader.gameObject.AddComponent<SkinnedMeshRenderer>();
            reader.hairPic = hair;
        });
        SongLianJieShuPlane plane = Stage.Plane<SongLianJieShuPlane>();
        Animator animator = reader.GetComponent<Animator>();
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_SongLianJieShu), 2f));
        Assert.False(lantern.gameObject.activeSelf || snow.gameObject.activeSelf);

        Stage.Click(plane, "Lantern");
        Assert.True(lantern.gameObject.activeSelf && !snow.gameObject.activeSelf && animator.GetBool("Light"));
        Assert.Same(hair[0], reader.hair.material.mainTexture);
        Stage.Click(plane, "Snow");
        Assert.True(snow.gameObject.activeSelf && !lantern.gameObject.activeSelf && animator.GetBool("Snow"));
        Assert.Same(hair[1], reader.hair.material.mainTexture);
        // Clears the Snow trigger so the next assertion shows whether a repeated Snow press sets
        // it again; the test expects it not to.
        animator.ResetTrigger("Snow");
        Stage.Click(plane, "Snow");
        Assert.False(animator.GetBool("Snow"));
        Stage.NoExceptions();
    }

    /// <summary>56 RiYueTan: a button toggles its scene items; the dancers talk, then the dance music and the Dance start; hiding them brings the music back.</summary>
    [Fact]
    public void RiYueTan()
    {
        RiYueTan_Item altar = null, dancers = null;
        Stage.StartLesson<RiYueTanPlane>(CoursewareName.RiYueTan, go =>
        {
            Stage.Inspector(go, "BGMID", (int)SoundTypeEnum.BGM_RiYueTan);
            Stage.Button(go, Left + "Altar", typeof(RiYueTan_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Dancers", typeof(RiYueTan_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            altar = Stage.SceneItem<RiYueTan_Item>(look, "Scene/Altar", ButtonType.Type1Button);
            dancers = Stage.SceneItem<RiYueTan_Item>(look, "Scene/Dancers", ButtonType.Type2Button);
            // The dancers need an Animator for the Dance flag checked after the talk.
            dancers.gameObject.AddComponent<Animator>();
        });
        RiYueTanPlane plane = Stage.Plane<RiYueTanPlane>();
        Assert.False(altar.gameObject.activeSelf || dancers.gameObject.activeSelf);

        Stage.Click(plane, "Altar");
        Assert.True(altar.gameObject.activeSelf && !dancers.gameObject.activeSelf);
        Stage.Click(plane, "Dancers");
        Assert.True(dancers.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.RiYueTan_Talk));
        // After the talk, the dance music should begin within 3 s, with the Dance flag already
        // set.
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_RiYueTanDance), 3f));
        Assert.True(dancers.GetComponent<Animator>().GetBool("Dance"));
        // Hiding both items, dancers first, should bring back the normal background music within 3
        // s.
        Stage.Click(plane, "Dancers");
        Stage.Click(plane, "Altar");
        Assert.False(altar.gameObject.activeSelf || dancers.gameObject.activeSelf);
        Assert.True(Host.RunUntil(() => Stage.Playing(SoundTypeEnum.BGM_RiYueTan), 3f));
        Stage.NoExceptions();
    }

    /// <summary>57 CanBaoBao: Control starts the life cycle once; the moth's event fades the silkworm in, then hides it; reset brings it back and frees Control.</summary>
    [Fact]
    public void CanBaoBao()
    {
        CanBaoBao_AnimationEnevt life = null;
        Stage.StartLesson<CaoBaoBaoPlane>(CoursewareName.CanBaoBao, go =>
        {
            // Both optional panel buttons are switched on, because ControlButton and ReSetButton
            // are clicked below.
            Stage.Inspector(go, "ShowControlButton", true);
            Stage.Inspector(go, "ShowResetButton", true);
        }, look =>
        {
            Stage.SceneItem<CanBaoBao_Item>(look, "Scene");
            // One model node carries the Animator and both renderers the life-cycle component
            // drives; the silkworm, moth and effect nodes are its children.
            GameObject model = Stage.Node(look.gameObject, "Scene/Model", typeof(Animator), typeof(SkinnedMeshRenderer), typeof(MeshRenderer));
            model.GetComponent<Animator>().Play("Idle");
            life = model.AddComponent<CanBaoBao_AnimationEnevt>();
            life.MeshRenderer = model.GetComponent<SkinnedMeshRenderer>();
            life.SangYeRender = model.GetComponent<MeshRenderer>();
            life.SangYe = new[] { new Texture2D(2, 2) };
            life.CanBaoBao = Stage.Node(model, "Silkworm");
            life.FeiE = Stage.Node(model, "Moth");
            life.Effect = Stage.Node(model, "Effect");
            // With time set to 1, the test expects the silkworm's alpha between 0.3 and 0.7 half a
            // second after SetColorEvent, and the silkworm hidden within 3 s.
            life.time = 1;
        });
        CaoBaoBaoPlane plane = Stage.Plane<CaoBaoBaoPlane>();
        Animator animator = life.GetComponent<Animator>();
        Button control = Stage.Btn(plane, "ControlButton");

        Stage.Click(plane, "ControlButton");
        // Control sets Start and disables itself, so the cycle can only be started once.
        Assert.True(animator.GetBool("Start") && !control.interactable);
        // Sends SetColorEvent straight to the component, as the moth's animation event would,
        // which starts the fade without playing the clip.
        life.SendMessage("SetColorEvent");
        Host.RunSeconds(0.5f);
        Assert.True(life.Effect.activeSelf);
        Assert.InRange(life.MeshRenderer.material.color.a, 0.3f, 0.7f);
        Assert.True(Host.RunUntil(() => !life.CanBaoBao.activeSelf, 3f));

        // Reset re-enables Control, shows the silkworm again, hides the effect and returns the
        // alpha to 0.
        Stage.Click(plane, "ReSetButton");
        Assert.True(control.interactable && life.CanBaoBao.activeSelf && !life.Effect.activeSelf);
        Assert.Equal(0f, life.MeshRenderer.material.color.a);
        Stage.NoExceptions();
    }

    /// <summary>58 GuoDuanWu: sweet shows its ingredients and locks the buttons; four taps fly them to the pot, then the cooking runs through the loop effect and frees the camera.</summary>
    [Fact]
    public void GuoDuanWu()
    {
        GuoDuanWu_Item sweet = null, salty = null, cooking = null;
        GuoDuanWu_ClickItem[] ingredients = new GuoDuanWu_ClickItem[4];
        Stage.StartLesson<GuoDuanWuPlane>(CoursewareName.GuoDuanWu, go =>
        {
            Stage.Button(go, Left + "Sweet", typeof(GuoDuanWu_ItemButton), ButtonType.Type1Button);
            Stage.Button(go, Left + "Salty", typeof(GuoDuanWu_ItemButton), ButtonType.Type2Button);
        }, look =>
        {
            // The two fillings are plain nodes tagged with a ButtonType; only sweet gets
            // ingredients, so only the sweet path is exercised.
            sweet = Stage.Node(look.gameObject, "ZongZi/Sweet").AddComponent<GuoDuanWu_Item>();
            salty = Stage.Node(look.gameObject, "ZongZi/Salty").AddComponent<GuoDuanWu_Item>();
            sweet.ButtonType = ButtonType.Type1Button;
            salty.ButtonType = ButtonType.Type2Button;
            Transform pot = Stage.Node(look.gameObject, "ZongZi/Pot").transform;
            // The pot sits 5 units above ZongZi, and the assertion after the taps expects the last
            // ingredient to end up there.
            pot.localPosition = Vector3.up * 5;
            for (int i = 0; i < 4; i++)
            {
                ingredients[i] = Stage.Node(sweet.gameObject, "Ingredient" + i, typeof(BoxCollider), typeof(GuoDuanWu_ClickItem)).GetComponent<GuoDuanWu_ClickItem>();
                // Ingredients are spaced 2 apart around the centre: i = 0, 1, 2, 3 gives x = -3,
                // -1, 1, 3.
                ingredients[i].transform.localPosition = new Vector3(i - 1.5f, 0, 0) * 2;
                ingredients[i].TargetPos = pot;
                // Sound ids run on from GuoDuanWu_GlutinousRice, so each ingredient plays its own
                // sound; the cast back to SoundTypeEnum below needs those four enum values to
                // follow one another.
                ingredients[i].SoundId = (int)SoundTypeEnum.GuoDuanWu_GlutinousRice + i;
            }
            // MakeItem holds the Table and the Cooking stage. Cooking holds a Type1Button
            // SweetZongZi that is not hidden at start, and that item is expected to be shown once
            // cooking begins.
            GuoDuanWu_Make make = Stage.Node(look.gameObject, "ZongZi/MakeItem").AddComponent<GuoDuanWu_Make>();
            cooking = Stage.Node(make.gameObject, "Cooking").AddComponent<GuoDuanWu_Item>();
            cooking.Items = new[] { Stage.Node(cooking.gameObject, "SweetZongZi").AddComponent<GuoDuanWu_Item>() };
            cooking.Items[0].ButtonType = ButtonType.Type1Button;
            cooking.Items[0].StartHid = false;
            make.Items = new[] { Stage.Node(make.gameObject, "Table").AddComponent<GuoDuanWu_Item>(), cooking };
        });
        GuoDuanWuPlane plane = Stage.Plane<GuoDuanWuPlane>();
        TP_Camera camera = GameManager.Instance.d3Camera.GetComponent<TP_Camera>();

        // Choosing sweet shows its ingredients, plays its narration and locks the other filling's
        // button.
        Stage.Click(plane, "Sweet");
        Assert.True(sweet.gameObject.activeSelf && !salty.gameObject.activeSelf && Stage.Playing(SoundTypeEnum.GuoDuanWu_Sweet));
        Assert.False(Stage.Btn(plane, "Salty").interactable);
        foreach (GuoDuanWu_ClickItem ingredient in ingredients)
        {
            // Before each tap, waits until the narration and every ingredient sound are silent, so
            // the sound checked next must come from this tap.
            Assert.True(Host.RunUntil(() => !Stage.Playing(SoundTypeEnum.GuoDuanWu_Sweet) && !Array.Exists(ingredients, i => Stage.Playing((SoundTypeEnum)i.SoundId)), 2f));
            Stage.Tap(ingredient);
            Assert.True(Stage.Playing((SoundTypeEnum)ingredient.SoundId));
        }
        // One second lets the last ingredient finish its flight to the pot.
        Host.RunSeconds(1f);
        Assert.Equal(Vector3.up * 5, ingredients[3].transform.position);

        // Within 2.1 s the cooking starts: one EffectPlane opens, the making sound plays, the
        // cooking node and its sweet zongzi are shown, and the ingredients' parent is hidden.
        Assert.True(Host.RunUntil(() => Stage.Open<EffectPlane>().Length == 1, 2.1f));
        Assert.True(Stage.Playing(SoundTypeEnum.GuoDuanWu_Make) && cooking.gameObject.activeSelf && cooking.Items[0].gameObject.activeSelf);
        Assert.False(sweet.gameObject.activeSelf);
        // The scale buttons stay hidden while cooking runs and appear after 3 s; a zoom-in must
        // then change the camera distance, which shows the camera is free again.
        GameObject scale = plane.transform.Find("root/Button/DownRightButton/ScaleButton").gameObject;
        Assert.False(scale.activeSelf);
        float distance = camera.curDis;
        Host.RunSeconds(3f);
        Assert.True(scale.activeSelf);
        Stage.Click(plane, "root/Button/DownRightButton/ScaleButton/ZoomInButton");
        Assert.NotEqual(distance, camera.curDis);
        Stage.NoExceptions();
    }

    /// <summary>59 ZhongHuaWuShu: the move buttons go in order, each setting the boy's Index and freeing the next; reset starts the chain again.</summary>
    [Fact]
    public void ZhongHuaWuShu()
    {
        Animator boy = null;
        Stage.StartLesson<ZhongHuaWuShuPlane>(CoursewareName.ZhongHuaWuShu, go =>
        {
            Stage.Inspector(go, "ShowResetButton", true);
            // The cast gives Move1 to Move3 the ButtonType values 1 to 3.
            for (int i = 1; i <= 3; i++)
                Stage.Button(go, Left + "Move" + i, typeof(ZhongHuaWuShu_ItemButton), (ButtonType)i);
        }, look =>
        {
            boy = Stage.SceneItem<ZhongHuaWuShu_Item>(look, "Boy").gameObject.AddComponent<Animator>();
        });
        ZhongHuaWuShuPlane plane = Stage.Plane<ZhongHuaWuShuPlane>();
        // Reads whether the named panel button can be pressed.
        Func<string, bool> free = name => Stage.Btn(plane, name).interactable;
        Assert.True(free("Move1") && !free("Move2") && !free("Move3"));

        Stage.Click(plane, "Move1");
        Assert.Equal(1, boy.GetInteger("Index"));
        Assert.True(!free("Move1") && free("Move2"));
        // Move3 is still locked, so this press must change nothing; after Move2, Index is 2, not
        // 3.
        Stage.Click(plane, "Move3");
        Stage.Click(plane, "Move2");
        Assert.Equal(2, boy.GetInteger("Index"));
        Assert.True(free("Move3"));

        // Reset sets the Reset flag, zeroes Index, and locks every button but Move1 again.
        Stage.Click(plane, "ReSetButton");
        Assert.True(boy.GetBool("Reset") && boy.GetInteger("Index") == 0);
        Assert.True(free("Move1") && !free("Move2") && !free("Move3"));
        Stage.NoExceptions();
    }
}
