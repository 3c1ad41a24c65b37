/*
 * Fetches the current date from a remote time service once at startup and stores it in
 * nowDateTime, which other code reads through the static m_pIns. Awake registers the instance and
 * keeps it alive across scene loads. The Start coroutine downloads JSON, copies the Year, Month,
 * Day, Hour, Min and Sec fields into string fields, strips their quotes, joins them and passes the
 * result to StringToDateTime. Only the date part is kept, so nowDateTime holds midnight of that
 * day. It stays default(DateTime) if the request or parsing fails.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Security.Cryptography.X509Certificates;

public class DailyTime : MonoBehaviour
{
    private string year;
    private string month;
    private string day;
    private string hour;
    private string minute;
    private string second;
    public DateTime nowDateTime;
    /// <summary>
    /// Set in Awake, so the last instance to run Awake is the one other code reaches.
    /// </summary>
    public static DailyTime m_pIns;
    void Awake()
    {
        m_pIns = this;
        DontDestroyOnLoad(gameObject);
    }
    IEnumerator Start()
    {
        Debug.Log("4164168165");
       
        WWW www = new WWW("http://servertime.example/plugin/servertime.php");
        // The yield suspends until the request completes; the loop then re-checks isDone before
        // error and text are read.
        while (!www.isDone)
        {
            yield return www;
            Debug.Log("not");
        }
        if (www.error == null)
        {
            Debug.Log(www.text);
            try
            {
                JSONObject jsonData = new JSONObject(www.text);
                // Every list element is scanned for every field, so when several elements carry
                // the same field the last one wins.
                for (int i = 0; i < jsonData.list.Count; i++)
                {
                    JSONObject listObj = (JSONObject)jsonData.list[i];
                    if (listObj.HasField("Year"))
                    {
                        // ToString of a JSON string value keeps its surrounding quotes, which the
                        // Replace on the next line removes.
                        year = listObj.GetField("Year").ToString();
                        year = year.Replace("\"", string.Empty);
                        Debug.Log("year:" + year);
                    }

                    if (listObj.HasField("Month"))
                    {
                        month = listObj.GetField("Month").ToString();
                        month = month.Replace("\"", string.Empty);
                        Debug.Log("month:" + month);
                    }

                    if (listObj.HasField("Day"))
                    {
                        day = listObj.GetField("Day").ToString();
                        day = day.Replace("\"", string.Empty);
                        Debug.Log("day:" + day);
                    }

                    if (listObj.HasField("Hour"))
                    {
                        hour = listObj.GetField("Hour").ToString();
                        hour = hour.Replace("\"", string.Empty);
                        Debug.Log("hour:" + hour);
                    }

                    if (listObj.HasField("Min"))
                    {
                       minute = listObj.GetField("Min").ToString();
                        minute = minute.Replace("\"", string.Empty);
                        Debug.Log("minute:" + minute);
                    }

                    if (listObj.HasField("Sec"))
                    {
                        second = listObj.GetField("Sec").ToString();
                        second = second.Replace("\"", string.Empty);
                        Debug.Log("second:" + second);
                    }

                }
                // Null strings join as empty, so parsing is skipped only when no field was found
                // at all; a short or partial result still reaches StringToDateTime, and any
                // Substring or parse exception ends in the catch below.
                if ((year + month + day + hour + minute + second)!=string.Empty)
                {
                    Debug.Log("??????????????");
                    nowDateTime = StringToDateTime(year + month + day + hour + minute + second);
                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }

        }
        else
        {
            Debug.Log("Read time error");
        }
    }
    //将string转化为datetime
   

    /// <summary>
    /// 把string年月日转化为datetime
    /// </summary>
    /// <param name="date">yyyyMMdd...</param>
    /// <returns>返回DateTime类型的时间</returns>
    public System.DateTime StringToDateTime(String date)
    {
        Debug.Log("stringtotate" + date);
        // Expects a four-digit year followed by two-digit month and day; anything after position
        // 8, such as hour, minute and second digits, is ignored. Example: YYYYMMDDhhmmss becomes
        // MM/DD/YYYY.
        string Year = date.Substring(0, 4);

        string Month = date.Substring(4, 2);

        string Day = date.Substring(6, 2);

        string d = Month +"/"+ Day +"/"+ Year;
        Debug.Log("STR" + d);
        // Parses with the invariant culture, which reads month/day/year on every device.
        DateTime dd = System.Convert.ToDateTime(d, System.Globalization.CultureInfo.InvariantCulture);
        return dd;
    }
    public DateTime StringToDateTime(string year,string month,string day,string hour,string minute,string second)
    {
        // Only year, month and day are used; the hour, minute and second arguments do not change
        // the result, which is midnight of that date read in invariant month/day/year form.
        string str = month + "/" + day + "/" + year;
        Debug.Log(str);
        DateTime date = System.Convert.ToDateTime(str, System.Globalization.CultureInfo.InvariantCulture);
        return date;
    }

    
}
