/*
 * Dresses one or more role models together. Each RoleData holds a model, its hat object, its cloth
 * renderer and the cloth textures. Awake caches each model's Animator, Start resets them, and
 * every button goes to every RoleData, so all roles change in step. Type3Button toggles the cloth
 * texture, Type4Button toggles the hat, and the Sit bool is true only while both are on.
 */
using System;
using UnityEngine;

public class LaoShuJiaNv_Role : Item
{
    [Serializable]
    public class RoleData
    {
        [Header("角色模型")]
        public GameObject Role;


        [Header("帽子的渲染器")]
        public GameObject RoleHat;
        [Header("衣服的渲染器")]
        public Renderer RoleCloth;

        [Header("换装贴图")]
        public Texture2D[] RoleClothTextures;


        private Animator Animator;//模型的播放器
        private bool PutCloth;//换状态
        private bool PutHat;

        public void Awake()
        {
            Animator = Role.GetComponentInChildren<Animator>();
        }


        public void Start()
        {

            OnReset();
        }


        public void OnReset()
        {
            PutHat = PutCloth = false;
            Animator.SetBool("Sit", false);
            RoleHat.SetActive(false);
            // Index 0 is shown while PutCloth is false and index 1 while it is true, so
            // RoleClothTextures needs at least two entries.
            RoleCloth.material.mainTexture = RoleClothTextures[0];

        }
        //按钮点击
        public void ChangeType(ButtonType buttonType)
        {
            if (buttonType == ButtonType.Type3Button)
            {
                //更换 衣服
                PutCloth = !PutCloth;
                RoleCloth.material.mainTexture =
                    PutCloth ? RoleClothTextures[1] : RoleClothTextures[0];//   更新材质 
                if (PutCloth)
                {
                    // The put-on sound plays only when putting on, not when taking off.
                    GameManager.Instance.PlaySound(SoundTypeEnum.LaoShuJiaNv_Put);
                }
            }
            else if (buttonType == ButtonType.Type4Button)
            {
                PutHat = !PutHat;
                RoleHat.SetActive(PutHat);
                if (PutHat)
                {
                    GameManager.Instance.PlaySound(SoundTypeEnum.LaoShuJiaNv_Put);
                }
                //戴帽子  激活 预制体  需要换衣服与戴帽子 条件
            }
            // Example: Type3 then Type4 sets Sit, and pressing Type3 again clears it. Other types
            // change nothing but still rewrite Sit from the current state.
            Animator.SetBool("Sit", PutCloth && PutHat);
        }
    }

    //角色数据
    public RoleData[] roleDatas;



    protected override void Awake()
    {
        for (int i = 0; i < roleDatas.Length; i++)
        {
            roleDatas[i].Awake();
        }
    }

    void Start()
    {

        for (int i = 0; i < roleDatas.Length; i++)
        {
            roleDatas[i].Start();
        }

    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="buttonType"></param>
    public void OnButtonClick(ButtonType buttonType)
    {
        ///修改身份 和 穿戴衣帽服装
        //换衣服和戴帽子
        for (int i = 0; i < roleDatas.Length; i++)
        {
            roleDatas[i].ChangeType(buttonType);
        }

    }

    /// <summary>
    /// 重置
    /// </summary>
    public override void OnReset()
    {

        for (int i = 0; i < roleDatas.Length; i++)
        {
            roleDatas[i].OnReset();
        }
    }
}
