using UnityEngine;

/*
*程门立雪
*
*/

public class ChengMenLiXu_Item : Item {

}
