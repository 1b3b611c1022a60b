/*
 * Static helpers that build display strings for numbers and times and instantiate prefabs at a
 * world position. NumberAbbreviation picks a suffix by magnitude and prints the scaled value with
 * two decimals. SecondsTimeToStandardStr splits a count of seconds into days, hours, minutes and
 * seconds. The CreateGameObject overloads differ only in parenting and in whether they return a
 * component.
 */
using UnityEngine;
using System.Linq;

public static class Utils
{
    /// <summary>
    /// 数字缩写（1000 = 1K， 1000000 = 1M）
    /// </summary>
    public static string NumberAbbreviation(long num)
    {
        // Values below 1000, including every negative value, come back unchanged. For example,
        // 1500 gives 1.50K and 2500000 gives 2.50M.
        if(num < 1000)
        {
            return num.ToString();
        }

        if(num > 0 && num < 1000000)
        {
            return (num / 1000f).ToString("f2") + "K";
        }

        if(num >= 1000000 && num < 1000000000)
        {
            return (num / 1000000f).ToString("f2") + "M";
        }

        if(num >= 1000000000)
        {
            return (num / 1000000000f).ToString("f2") + "B";
        }

        return num.ToString();
    }

    /// <summary>
    /// Uses the same scheme plus a T tier from one trillion up. The value is cast to float before
    /// dividing, so 3000000000000 prints as 3.00T.
    /// </summary>
    public static string NumberAbbreviation(System.Numerics.BigInteger num)
    {
        if(num < 1000)
        {
            return num.ToString();
        }

        if(num >= 1000 && num < 1000000)
        {
            return ((float)num / 1000).ToString("f2") + "K";
        }

        if(num >= 1000000 && num < 1000000000)
        {
            return ((float)num / 1000000).ToString("f2") + "M";
        }

        if (num >= 1000000000 && num < 1000000000000)
        {
            return ((float)num / 1000000000).ToString("f2") + "B";
        }

        if(num >= 1000000000000)
        {
            return ((float)num / 1000000000000).ToString("f2") + "T";
        }


        return num.ToString();
    }


    /// <summary>
    /// 秒数转化为标准时间
    /// </summary>
    public static string SecondsTimeToStandardStr(int t)
    {
        // Under 60 seconds the result is 00:ss, under an hour mm:ss, and otherwise hh:mm:ss with a
        // day count in front once hours exceed 23. For example, 75 gives 01:15 and 3725 gives
        // 01:02:05.
        System.Text.StringBuilder stb = new System.Text.StringBuilder();
        //如果小于1分钟，显示00:秒
        if(t<60)
        {
            stb.Append("00:");
            stb.Append(t.ToString("00"));
            return stb.ToString();
        }
        //如果小于1小时，显示分钟：秒
        if(t>=60 && t < 3600)
        {
            int m=t/60;
            //当前剩余时间(秒）
            int s = t % 60;
            stb.Append(m.ToString("00"));
            stb.Append(":");
            stb.Append(s.ToString("00"));
            


            return stb.ToString();
        }
        //如果大于1小时，显示小时，分钟，秒
        if(t>=3600)
        {
            //1小时时间（分钟）
            int min = t / 60;
            //1小时时间（小时）
            int hour = min / 60;
            //当前剩余时间（分钟）
            min = min - hour * 60;
            //当前剩余时间（秒）
            int s = t % 60;

            //测试天数
            int day = hour > 23 ? hour / 24 : 0;
            // For 90061: min is 1501, hour 25, then min 1 and s 1; day is 1 and hour drops to 1,
            // giving 1:01:01:01. The day part is not zero-padded.
            if(day > 0)
            {
                stb.Append(day);
                stb.Append(":");
                hour = hour - day * 24;
            }

            stb.Append(hour.ToString("00"));
            stb.Append(":");
            stb.Append(min.ToString("00"));
            stb.Append(":");
            stb.Append(s.ToString("00"));


            return stb.ToString();
        }
        return t.ToString();
    }


    public static GameObject CreateGameObject(GameObject prefab, Vector3 pos)
    {
        GameObject obj = GameObject.Instantiate(prefab);
        obj.SetPosition(pos);

        return obj;
    }


    public static T CreateGameObject<T>(GameObject prefab, Vector3 pos) where T: MonoBehaviour
    {
        GameObject obj = GameObject.Instantiate(prefab);
        obj.SetPosition(pos);

        // Returns null when the prefab root has no T, though the instance still exists.
        return obj.GetComponent<T>();
    }


    public static GameObject CreateGameObject(GameObject prefab, Transform parent, Vector3 pos)
    {
        GameObject obj = GameObject.Instantiate(prefab, parent);
        // SetPosition defaults to world space, so pos is a world position even though the object
        // is parented.
        obj.SetPosition(pos);

        return obj;
    }

    public static T CreateGameObject<T>(GameObject prefab, Transform parent, Vector3 pos) where T : MonoBehaviour
    {
        GameObject obj = GameObject.Instantiate(prefab, parent);
        obj.SetPosition(pos);

        return obj.GetComponent<T>();
    }

}
