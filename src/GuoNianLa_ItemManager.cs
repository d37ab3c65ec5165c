/*
 * Switches which figure under Scene/man is shown as buttons are pressed; at start only the
 * Type1Button figure shows. Each click sets every figure's cloth to ClothIndex and then shows the
 * figure matching the button. The Type1Button figure also shows for ButtonType.None. Any other
 * button also shows GuoNianLa_NianShou. Clicking a figure plays a talk line unless one is still
 * playing. Reset resets the figures, ClothIndex and GuoNianLa_NianShou.
 */
using UnityEngine;

public class GuoNianLa_ItemManager : IteManager
{
    GuoNianLa_NianShou GuoNianLa_NianShou;
    GuonianLa_Man[] GuonianLa_Man;
    int ClothIndex;
    AudioSource AudioSource;
    public GuoNianLa_ItemManager(Transform lookat) : base(lookat)
    {
        GuonianLa_Man = lookat.Find("Scene/man").GetComponentsInChildren<GuonianLa_Man>();
        GuoNianLa_NianShou = lookat.Find("Scene/nianshou_待机").GetComponent<GuoNianLa_NianShou>();
        foreach (var item in GuonianLa_Man)
        {
            item.ShowItem(item.ButtonType == ButtonType.Type1Button, false);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type1Button)
        {
            // Once set, ClothIndex stays 1 for every later click until OnReSet puts it back to 0.
            ClothIndex = 1;
        }
        foreach (var item in GuonianLa_Man)
        {
            var show = item.ButtonType == buttonType;
            item.SetCloth(ClothIndex);
            if (item.ButtonType == ButtonType.Type1Button)
            {
                // Example: None shows this figure with false as the second argument, Type1Button
                // shows it with true, and any other type hides it.
                item.ShowItem(item.ButtonType == buttonType || buttonType == ButtonType.None, !(buttonType == ButtonType.None));
            }
            else if (item.ButtonType != ButtonType.Type1Button)
            {
                item.ShowItem(show, true);
            }
                
        }
        if (buttonType != ButtonType.None)
        {
            // Only a real button shows GuoNianLa_NianShou; None just restores the figures.
            GuoNianLa_NianShou.Show();
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // A null AudioSource means nothing has played yet, so the first click always goes through.
        if (AudioSource == null || !AudioSource.isPlaying)
        {
            if (isClick)
            {
                var item = raycastHit.transform.GetComponent<GuonianLa_Man>();
                if (item)
                {
                    AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.GuoNianLa_Talk);
                }
            }
        }
    }

    public override void OnReSet()
    {
        foreach (var item in GuonianLa_Man)
        {
            item.OnReset();
        }
        ClothIndex = 0;
        GuoNianLa_NianShou.OnReset();
    }
}
