/*
 * Drag-and-drop sorting: a touch on the Drag layer picks up an item, which follows the finger at a
 * fixed depth. On release the item first returns home, then a raycast looks for a box; if the box
 * accepts the item's type, the item swaps itself for its box copy. Items ever picked up are
 * recorded so a reset restores them, and the static EasyTouch handlers stay subscribed until
 * OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using HedgehogTeam.EasyTouch;
public class XiaoZhongYi_ItemManager : IteManager
{
    private Camera Camera;


    RaycastHit RaycastHit;

    Vector3 screenStartPos;

    XiaozhongYi_Item DragItem;

    bool showHelp = true;
    /// <summary>
    /// Keyed by object name; lists only items that have been picked up, and a name already present
    /// keeps its first item.
    /// </summary>
    Dictionary<string, XiaozhongYi_Item> AllItem = new Dictionary<string, XiaozhongYi_Item>();
    public XiaoZhongYi_ItemManager(Transform lookat)
        : base(lookat)
    {
        // Subscribes to the static EasyTouch events. OnDestroy must unsubscribe.
        Start();
    }
    private void Start()
    {
        Camera = GameManager.Instance.d3Camera;

        EasyTouch.On_TouchStart += OnTouchStart;
        EasyTouch.On_TouchDown += OnTouch;
        EasyTouch.On_TouchUp += OnTouchUp;
    }
    private void OnTouchStart(Gesture gesture)
    {
        Ray ray = Camera.ScreenPointToRay(gesture.position);
        // Only the Drag layer is tested, up to 1000 units; a miss leaves DragItem null, as
        // OnTouchUp cleared it.
        if (Physics.Raycast(ray, out RaycastHit, 1000, 1 << LayerMask.NameToLayer("Drag")))
        {
            DragItem = RaycastHit.transform.GetComponent<XiaozhongYi_Item>();
            screenStartPos = gesture.position;
            if (DragItem)
            {
                if (!AllItem.ContainsKey(DragItem.name))
                {
                    AllItem.Add(DragItem.name, DragItem);
                }
            }
          
        }
    }

    private void OnTouch(Gesture gesture)
    {
        // The move helper hides on the first drag of over 0.1 screen units and stays hidden.
        if (showHelp && Vector3.Distance(screenStartPos, gesture.position) > 0.1f)
        {
            GameManager.Instance.HidHelper(HelperType.Move);
            showHelp = false;
        }
        if (DragItem)
        {
            Vector3 screenVector3 = gesture.position;
            // Places the item 9 units in front of the camera under the finger.
            screenVector3.z = 9f;
            Vector3 target = Camera.ScreenToWorldPoint(screenVector3);
            DragItem.Move(target);
        }
    }

    private void OnTouchUp(Gesture gesture)
    {
        if (DragItem)
        {
            // Resetting before the box test sends a wrongly placed item home; a correct drop then
            // hides it through InTheBox.
            DragItem.OnReset();
            Ray ray = Camera.ScreenPointToRay(gesture.position);
            if (Physics.Raycast(ray, out RaycastHit, 1000, 1 << LayerMask.NameToLayer("ARCameraIgnore")))
            {
                XiaoZhongYi_Box box = RaycastHit.transform.GetComponent<XiaoZhongYi_Box>();
                if (box.InitItem(DragItem))
                { 
                    DragItem.InTheBox();
                }
            }
        }
        DragItem = null;
    }

    public override void OnReSet()
    {
        foreach (var item in AllItem)
        {
            item.Value.OnReset();
        }
    }




    public override void OnDestroy()
    {
        EasyTouch.On_TouchStart -= OnTouchStart;
        EasyTouch.On_TouchDown -= OnTouch;
        EasyTouch.On_TouchUp -= OnTouchUp;
        base.OnDestroy();
    }

}
