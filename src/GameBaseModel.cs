/*
 * Base data model for configuration records: it carries common id and name fields, builds JSON
 * fragments by string concatenation, and parses delimited configuration strings into lists, arrays
 * and dictionaries. The parsers share one pattern: null or empty input returns null, and every
 * parser except ParseStringToFloatList also returns null for the literal "0". A single trailing
 * empty piece left by a closing delimiter is dropped, and each remaining piece goes through the
 * matching Parse method, which throws on text it cannot read. Clone makes a shallow copy and
 * passes it through the virtual Copy hook, and the level helpers map a 1-based level onto a
 * per-level list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameBaseModel : ICloneable
{
    public int id;
    public int sid;
    public int myUID;

    public string uid = string.Empty;
    public string name = string.Empty;

    public GameBaseModel() { }
    /// <summary>
    /// Writes "key":"val" with val placed between quotes as given, so key name and val box give
    /// "name":"box".
    /// </summary>
    public string FormatJson(string key, string val)
    {
        return "\"" + key + "\":\"" + val + "\"";
    }

    /// <summary>
    /// Rounds to four decimal places before appending, so 1.234567f is written as 1.2346, and the
    /// number is left unquoted.
    /// </summary>
    public string FormatJson(string key, float val)
    {
        return "\"" + key + "\":" + Math.Round(val, 4);
    }
    public string FormatJson(string key, int val)
    {
        return "\"" + key + "\":" + val;
    }
    /// <summary>
    /// Nests the three components as an object, so key pos with (1, 2.5, 0) gives
    /// "pos":{"x":1,"y":2.5,"z":0}.
    /// </summary>
    public string FormatJson(string key, Vector3 v3)
    {
        return "\"" + key + "\":{" + FormatJson("x", v3.x) + "," + FormatJson("y", v3.y) + "," + FormatJson("z", v3.z) + "}";
    }

    /// <summary>
    /// Builds the same object as the keyed overload but without a key, so it can stand as an array
    /// element.
    /// </summary>
    public string FormatJson(Vector3 v3)
    {
        return "{" + FormatJson("x", v3.x) + "," + FormatJson("y", v3.y) + "," + FormatJson("z", v3.z) + "}";
    }

    /// <summary>
    /// Each color component goes through the float overload, so each is rounded to four places.
    /// </summary>
    public string FormatJson(string key, Color color)
    {
        return "\"" + key + "\":{" + FormatJson("r", color.r) + "," + FormatJson("g", color.g) + "," + FormatJson("b", color.b) + "," + FormatJson("a", color.a) + "}";
    }

    /// <summary>
    /// Each element is followed by a comma and the last comma is trimmed. An empty array gives
    /// "key":[] because TrimEnd finds no comma after the bracket.
    /// </summary>
    public string FormatJson(string key, Vector3[] array)
    {
        string tempStr = "\"" + key + "\":[";

        foreach (Vector3 v in array)
        {
            tempStr = tempStr + FormatJson(v) + ",";
        }
        tempStr = tempStr.TrimEnd(',') + "]";
        return tempStr;
    }

    /// <summary>
    /// Uses the same trailing-comma trim as the Vector3 array overload, so {3, 4} gives
    /// "key":[3,4].
    /// </summary>
    public string FormatJson(string key, int[] array)
    {
        string tempStr = "\"" + key + "\":[";
        foreach (int v in array)
        {
            tempStr = tempStr + v + ",";
        }
        tempStr = tempStr.TrimEnd(',') + "]";
        return tempStr;
    }
    //把逗号分割的字符串转换为浮点数列表
    public List<float> ParseStringToFloatList(string mess)
    {

        // Unlike the other parsers, "0" is not treated as empty here, so it yields the one-item
        // list [0].
        if (string.IsNullOrEmpty(mess))
        {
            return null;
        }
        string[] sRecieve = mess.Split(',');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {
            return null;
        }
        // Only one trailing empty piece is dropped: "1.5,2," splits into three pieces and yields
        // [1.5, 2]. An empty piece anywhere else reaches float.Parse and throws.
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        List<float> nResult = new List<float>();
        for (int i = 0; i < nLeng; i++)
        {
            nResult.Add(float.Parse(sRecieve[i]));
        }
        return nResult;
    }

    public List<int> ParseStringToIntList(string mess)
    {

        // Only an exact "0" counts as empty, so "1,0" still yields [1, 0].
        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        string[] sRecieve = mess.Split(',');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {
            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        List<int> nResult = new List<int>();
        for (int i = 0; i < nLeng; i++)
        {
            nResult.Add(int.Parse(sRecieve[i]));
        }
        return nResult;
    }

    public List<string> ParseStringToStringList(string mess)
    {

        // Pieces are kept as text, so inner empty pieces survive: "a,,b," gives ["a", "", "b"].
        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        string[] sRecieve = mess.Split(',');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {
            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        List<string> nResult = new List<string>();
        for (int i = 0; i < nLeng; i++)
        {
            nResult.Add(sRecieve[i]);
        }
        return nResult;
    }

    //把逗号分割的字符串转换为整数数组
    public int[] ParseString(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        string[] sRecieve = mess.Split(',');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {
            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        // The array is sized after the trailing-piece check, so "4,5," gives an array of length 2.
        int[] nResult = new int[nLeng];
        for (int i = 0; i < nLeng; i++)
        {
            nResult[i] = int.Parse(sRecieve[i]);
        }
        return nResult;
    }

    //把逗号分割的字符串转换为浮点数数组
    public float[] ParseStringToFloat(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        string[] sRecieve = mess.Split(',');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {

            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        float[] nResult = new float[nLeng];
        for (int i = 0; i < nLeng; i++)
        {
            nResult[i] = float.Parse(sRecieve[i]);
        }
        return nResult;
    }

    /// <summary>
    /// This parser is protected, unlike the others, so only this class and its subclasses can call
    /// it.
    /// </summary>
    protected long[] ParseStringToLong(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        string[] sRecieve = mess.Split(',');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {

            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        long[] nResult = new long[nLeng];
        for (int i = 0; i < nLeng; i++)
        {
            nResult[i] = long.Parse(sRecieve[i]);
        }
        return nResult;
    }


    //把两个逗号分割的字符串转换为字典（格式：“23，-12；系数，-12；系数，-12；系数。。。”）
    public Dictionary<int, float> ParseStringDouble(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        // Semicolons separate entries and a comma separates each entry's key and value, so
        // "23,1.5;7,2;" gives {23: 1.5, 7: 2}. An entry without a comma throws on the missing
        // index, pieces after the second are ignored, and a repeated key throws in Add.
        string[] sRecieve = mess.Split(';');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {

            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        Dictionary<int, float> nResult = new Dictionary<int, float>();
        for (int i = 0; i < nLeng; i++)
        {
            string[] singleDouble = sRecieve[i].Split(',');
            int value1 = int.Parse(singleDouble[0]);
            float value2 = float.Parse(singleDouble[1]);
            nResult.Add(value1, value2);
        }
        return nResult;
    }


    //把两个逗号分割的字符串转换为字典（格式：“23，-12；系数，-12；系数，-12；系数。。。”）
    public Dictionary<long, float> ParseStringLongDouble(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        // Uses the same entry format as ParseStringDouble with a long key, so keys may exceed the
        // int range.
        string[] sRecieve = mess.Split(';');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {

            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        Dictionary<long, float> nResult = new Dictionary<long, float>();
        for (int i = 0; i < nLeng; i++)
        {
            string[] singleDouble = sRecieve[i].Split(',');
            long value1 = long.Parse(singleDouble[0]);
            float value2 = float.Parse(singleDouble[1]);
            nResult.Add(value1, value2);
        }
        return nResult;
    }

    //把两个逗号分割的字符串转换为字典（格式：“23，-12；系数，-12；系数，-12；系数。。。”）
    public Dictionary<int, int> ParseStringInt(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        // Uses the same entry format as ParseStringDouble with an int value, which int.Parse
        // rejects if it has a decimal part.
        string[] sRecieve = mess.Split(';');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {

            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        Dictionary<int, int> nResult = new Dictionary<int, int>();
        for (int i = 0; i < nLeng; i++)
        {
            string[] singleDouble = sRecieve[i].Split(',');
            int value1 = int.Parse(singleDouble[0]);
            int value2 = int.Parse(singleDouble[1]);
            nResult.Add(value1, value2);
        }
        return nResult;
    }



    //把两个逗号分割的字符串转换为字典（格式：“23，-12；系数，-12；系数，-12；系数。。。”）
    public Dictionary<long, int> ParseStringLong(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        // Uses the same entry format with long keys and int values.
        string[] sRecieve = mess.Split(';');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {

            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        Dictionary<long, int> nResult = new Dictionary<long, int>();
        for (int i = 0; i < nLeng; i++)
        {
            string[] singleDouble = sRecieve[i].Split(',');
            long value1 = long.Parse(singleDouble[0]);
            int value2 = int.Parse(singleDouble[1]);
            nResult.Add(value1, value2);
        }
        return nResult;
    }

    //把消耗字段转换为字典，支持多种消耗道具(格式：“10000，消耗100000数量；10001，消耗10002数量；。。。”)
    public Dictionary<long, int> ParseStringLongCost(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        // Unlike the semicolon formats, the pairs here sit in one comma list and the loop steps by
        // two, so "10000,5,10001,3" gives {10000: 5, 10001: 3}. An odd count of pieces leaves the
        // last key without a value, which throws.
        string[] sRecieve = mess.Split(',');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {

            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        Dictionary<long, int> nResult = new Dictionary<long, int>();
        for (int i = 0; i < nLeng; i += 2)
        {
            long value1 = long.Parse(sRecieve[i]);
            int value2 = int.Parse(sRecieve[i + 1]);
            nResult.Add(value1, value2);
        }
        return nResult;
    }


    //把两个逗号分割的字符串转换为单层字典（格式：2,1,5,2,6,3,4,4.....偶数为第一层奇数为第二层）
    //用于出售装备
    public Dictionary<int, int> ParseStringToIntIntDic(string mess)
    {

        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        string[] sRecieve = mess.Split(',');
        int nLeng = sRecieve.Length;
        if (sRecieve == null || nLeng == 0)
        {
            return null;
        }
        if (string.IsNullOrEmpty(sRecieve[nLeng - 1]))
        {
            nLeng--;
        }
        Dictionary<int, int> nResult = new Dictionary<int, int>();
        // The loop's own increment plus the i++ at the end of the body advance two pieces per
        // pass, reading the same flat key,value layout as ParseStringLongCost: "2,1,5,2" gives {2:
        // 1, 5: 2}.
        for (int i = 0; i < nLeng; i++)
        {
            int value1 = int.Parse(sRecieve[i]);
            int value2 = int.Parse(sRecieve[i + 1]);
            nResult.Add(value1, value2);
            i++;
        }
        return nResult;
    }

    //把格式为“a,b,c,d,e,f,;f,g,h......”的字符串转换成锯齿数组
    public List<List<int>> ParseStringToListListInt(string mess)
    {
        if (string.IsNullOrEmpty(mess) || mess.Equals("0"))
        {
            return null;
        }
        // Semicolons separate rows and commas separate values, and each row drops its own trailing
        // empty piece. So "1,2,;3" gives [[1, 2], [3]], and "1;;2" gives [[1], [], [2]] because
        // the middle row's only piece is empty.
        string[] keyStrs = mess.Split(';');

        int keyLeng = keyStrs.Length;

        if (keyStrs == null || keyLeng == 0)
        {
            return null;
        }

        if (string.IsNullOrEmpty(keyStrs[keyLeng - 1]))
        {
            keyLeng--;
        }

        List<List<int>> resultList = new List<List<int>>();
        for (int i = 0; i < keyLeng; i++)
        {
            List<int> tempList = new List<int>();
            string[] ss = keyStrs[i].Split(',');
            if (ss == null || ss.Length == 0)
            {
                resultList.Add(tempList);
                Debug.LogError("配置表中有两个连着的分号！！");
                continue;
            }
            int nLeng = ss.Length;
            if (string.IsNullOrEmpty(ss[nLeng - 1]))
            {
                nLeng--;
            }
            for (int j = 0; j < nLeng; j++)
            {
                int translePosint = int.Parse(ss[j]);
                tempList.Add(translePosint);
            }
            resultList.Add(tempList);
        }
        return resultList;
    }

    /// <summary>
    /// MemberwiseClone copies fields shallowly, so any reference fields a subclass adds are shared
    /// with the source unless that subclass's Copy replaces them.
    /// </summary>
    public object Clone()
    {
        return Copy(MemberwiseClone());
    }

    /// <summary>
    /// This is a hook that receives the clone just made; the base version returns it unchanged.
    /// </summary>
    public virtual object Copy(object obj)
    {
        return obj;
    }

    ///	根据当前等级，获取到配置表中对应的值
    /// <param name="floatList">对应的配置表中配置的数组:[lv1, lv2, lv3...]，里面存储每等级下的值</param>
    /// <param name="curLevel">当前等级</param>
    /// <returns>返回当前等级对应的值</returns>
    public T GetCurrentLevelValueFromListT<T>(List<T> floatList, int curLevel)
    {
        // Levels are 1-based: for [10, 20, 30], level 2 returns 20, and level 5 logs an error and
        // returns 30, the last entry. A one-entry list answers every positive level, while a null
        // or empty list, or a level of zero or below, returns default(T).
        if (floatList == null || floatList.Count <= 0 || curLevel <= 0)
        {
            return default(T);
        }

        if (floatList.Count == 1)
        {
            return floatList[0];
        }

        if (curLevel > floatList.Count)
        {
            Debug.LogError("等级大于数组长度，策划配置的数组型数据数量错误，数组长度为：" + floatList.Count +
                           "    而等级为：" + curLevel);
            return floatList[floatList.Count - 1];
        }
        return floatList[curLevel - 1];
    }

    /// <summary>
    /// 根据当前等级，向对应的List中设置数据    
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="floatList"></param>
    /// <param name="curLevel">当前等级</param>
    /// <param name="theValue">数据</param>
    public void SetValueToCurrentLevelListT<T>(List<T> floatList, int curLevel, T theValue)
    {
        // Uses the same index mapping as GetCurrentLevelValueFromListT, except that a level beyond
        // the list logs an error and writes nothing. A one-entry list is overwritten for any
        // positive level.
        if (floatList == null || floatList.Count <= 0 || curLevel <= 0)
        {
            Debug.LogError("当前等级对应的数组为空或等级小于等于0！");
            return;
        }

        if (floatList.Count == 1)
        {
            floatList[0] = theValue;
            return;
        }

        if (curLevel > floatList.Count)
        {
            Debug.LogError("等级大于数组长度，策划配置的数组型数据数量错误，数组长度为：" + floatList.Count +
                           "    而等级为：" + curLevel);
            return;
        }
        floatList[curLevel - 1] = theValue;
    }
}
