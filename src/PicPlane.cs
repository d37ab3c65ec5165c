/*
 * Panel that shows one picture. InitPic first tries a Sprite from Resources. If none is found, it
 * loads a .jpg, then a .png texture through ResourcesManager and builds a sprite from it. It then
 * attaches the panel to the given parent and slides the frame in. Show slides "root/picFrame" to
 * local x -710 in half a second. Eixt slides the frame to -1200 without deactivating the panel,
 * and InitPic with show false does only that.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PicPlane : UIBase
{
    private Image PicImage;
    private Transform MovePic;

    public Material Picmaterial;

    public PicPlane() { }

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void Show()
    {
        base.Show();
        if (!MovePic)
        {
            MovePic = transform.Find("root/picFrame");
        }
        // The frame is looked up lazily, so Show works before InitPic has run.
        MovePic.DOLocalMoveX(-710, 0.5f);
    }

    public override void Eixt()
    {
        // The base Eixt is not called, so the panel stays active with its frame moved off to the
        // side.
        MovePic.DOLocalMoveX(-1200, 0.5f);
    }

    public override void InitPic(string picPath, Transform parent,bool show=true)
    {
        if (show) {
            if (!PicImage) {
                PicImage = transform.Find("root/picFrame/pic").GetComponent<Image>();
            }

            Sprite sprite = Resources.Load<Sprite>(picPath);

            Sprite sprite1 = null;
            Texture2D texture = null;
            if (sprite == null){
                // The file name is taken from the second path segment, so picPath needs at least
                // one '/'; "Pics/cat" tries "cat.jpg", then "cat.png".
                var v = picPath.Split('/');
                texture = ResourcesManager.LoadItem<Texture2D>(v[1] + ".jpg", false);
                if (texture == null)
                {
                    texture = ResourcesManager.LoadItem<Texture2D>(v[1] + ".png", false);
                }
 

                if (texture != null)
                {
                    // The sprite covers the whole texture, with its pivot at the bottom-left
                    // corner.
                    sprite1 = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                }
                else
                {
                    Debug.LogError("图片未找到，请检查路径是否正确");
                }
            }
            else{
                sprite1 = Instantiate(sprite);
                sprite = null;
            }
            if (sprite1 || texture) {
                if (sprite1)
                {
                    // Clearing the material makes the Image render the sprite with its default
                    // material.
                    PicImage.material = null;
                }
                else if(texture)
                {
                    Picmaterial.mainTexture = texture;
                    PicImage.material = Picmaterial;
                }
               
                this.Parent = parent;
                // Show reparents and activates the panel before the sprite is assigned.
                Show();
                PicImage.sprite = sprite1;
                sprite = null;
            }
            else {
                Debug.LogError("加载图片失败! " + picPath);
            }
        } else {
            Eixt();
        }
    }
}
