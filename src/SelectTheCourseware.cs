/*
 * Courseware picker. It fills the dropdown with the names from GameDataManager and stores the
 * selected index in GameManager as a CoursewareName. The start button starts the game only once.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 课件选择界面
/// </summary>
public class SelectTheCourseware : MonoBehaviour
{
    private Dropdown Dropdown;
    private Button GameStartButton;
    private bool IsStart;

    void Start()
    {
        Dropdown = transform.Find("Dropdown").GetComponent<Dropdown>();
        Dropdown.onValueChanged.AddListener(OnValueChanged);
        GameStartButton = transform.Find("Button/StartButton").GetComponent<Button>();
        GameStartButton.onClick.AddListener(OnStartButtonClick);
        Dropdown.ClearOptions();
        Dropdown.AddOptions(GameManager.Instance.GameDataManager.CoursewareName);
    }

    void OnValueChanged(int i)
    {
        if (IsStart) return;
        // Index 0 disables the start button, which treats the first option as "no selection".
        GameStartButton.interactable = i != 0;
        GameManager.Instance.CoursewareName = (CoursewareName)i;
    }

    void OnStartButtonClick()
    {
        if (IsStart) return;
        GameStartButton.interactable = false;
        // Setting this flag locks both the dropdown handler and the button, so a second click or a
        // later change has no effect.
        IsStart = true;
        GameManager.Instance.GameStart();
    }
}
