/*
 * Item manager for the BoLangGu scene that only passes lookat to IteManager's constructor.
 */
using UnityEngine;

/*
 * 
 * 方法类
 * 
 * 负责管理Item
 */ 

public class BoLangGu_ItemManager : IteManager
{
    public BoLangGu_ItemManager(Transform lookat) : base(lookat)
    {
    }
}
