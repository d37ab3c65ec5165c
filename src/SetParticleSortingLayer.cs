/*
 * Sets the renderer sortingOrder of the particle systems on this object and its children to one
 * value when the object wakes, in the editor as well as in play.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetParticleSortingLayer : MonoBehaviour {

    public int sortingOrder = 21;

    void Awake () {
        // true includes inactive children.
        ParticleSystem[] pss = transform.GetComponentsInChildren<ParticleSystem>(true);
        if(pss != null && pss.Length > 0) {
            for(int i = 0, imax = pss.Length; i < imax; i++) {
                ParticleSystem ps = pss[i];
                ps.GetComponent<Renderer>().sortingOrder = sortingOrder;
            }
        }
        ParticleSystem[] ppss = transform.GetComponents<ParticleSystem>();
        if(ppss != null && ppss.Length > 0) {
            for(int i = 0, imax = ppss.Length; i < imax; i++) {
                ParticleSystem ps = ppss[i];
                ps.GetComponent<Renderer>().sortingOrder = sortingOrder;
            }
        }
    }
}
