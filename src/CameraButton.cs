/*
 * Draws four IMGUI buttons in a row at the top left, but only when running in the Windows editor.
 * Each click switches the EngineEffectController on the assigned object to stop, fly, hover or
 * fault, using the default blend time.
 */
using UnityEngine;

public class CameraButton : MonoBehaviour{

    public GameObject go;

    EngineEffectController ec;

    // Use this for initialization
    void Start(){
     
    }

    // Update is called once per frame
    void Update(){
    }

    void OnGUI(){


        if(Application.platform != RuntimePlatform.WindowsEditor) return;

        if (GUI.Button(new Rect(10,10,100,50),"stop")){
            // ec is looked up again on every click, so go must be assigned and must carry an
            // EngineEffectController.
            ec = go.GetComponent<EngineEffectController>();
            ec.changeEngineState(EngineEffectController.e_state.e_stop);
        }

        if( GUI.Button(new Rect(120,10,100,50),"fly"))  // 如果按下按钮 
        {
            ec = go.GetComponent<EngineEffectController>();
            ec.changeEngineState(EngineEffectController.e_state.e_fly);
        }

        if (GUI.Button(new Rect(230, 10, 100, 50), "susp")) {
            ec = go.GetComponent<EngineEffectController>();
            ec.changeEngineState(EngineEffectController.e_state.e_susp);
        }

        if (GUI.Button(new Rect(340, 10, 100, 50), "fault")) {
            ec = go.GetComponent<EngineEffectController>();
            ec.changeEngineState(EngineEffectController.e_state.e_fault);
        }
    }
}
