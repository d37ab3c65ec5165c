/***
 * <summary>动画类型</summary>
 * <remarks>
 * <para>无动画</para>
 * <para>类型 1 (1.Prop_Idle_Animation  2.Prop_Select_Animation   3.Prop_Discard_Animation)</para> 
 * <para>类型 2 (1.Prop_Idle_Animation  2.Prop_Select_Animation  3.Prop_Discard_Animation  4.Prop_Referrals_Animation)</para>
 * <para>类型 3 (1.Prop_Idle_Animation  2.Prop_Select_Animation)</para>
 * <para>类型 4 (1.Prop_Idle_Animation  2.Prop_Select_Animation  3.Prop_Discard_Animation)</para>
 * <para>类型 5 (1.Prop_Idle_Animation)</para>
 * <para>类型 6 (1.Prop_Idle_Animation  2.Prop_Select_Animation)</para>
 * <para>类型 7 (1.Prop_Idle_Animation  2.Prop_Select_Animation)</para>
 * <para>类型 8 (1.Prop_Idle_Animation  2.Prop_Select_Animation)</para>
 * </remarks>
 */
public enum AnimatorType
{
    //无动画
    None=0,
    //类型 1 (1.Prop_Idle_Animation  2.Prop_Select_Animation   3.Prop_Discard_Animation)
    Type1,
    //类型 2 (1.Prop_Idle_Animation  2.Prop_Select_Animation  3.Prop_Discard_Animation  4.Prop_Referrals_Animation)
    Type2,
    //类型 3 (1.Prop_Idle_Animation  2.Prop_Select_Animation)
    Type3,
    //类型 4 (1.Prop_Idle_Animation  2.Prop_Select_Animation  3.Prop_Discard_Animation)
    Type4,
    //类型 5 (1.Prop_Idle_Animation)
    Type5,
    //类型 6 (1.Prop_Idle_Animation  2.Prop_Select_Animation)
    Type6,
    //类型 7 (1.Prop_Idle_Animation  2.Prop_Select_Animation)
    Type7,
    //类型 8 (1.Prop_Idle_Animation  2.Prop_Select_Animation)
    Type8,
}
