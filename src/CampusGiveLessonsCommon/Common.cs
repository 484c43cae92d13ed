/*
 * Static helpers that build a three-field JSON string with escaped values, join the distinct
 * non-empty values of a DataTable column, and overwrite an existing appSettings entry in the
 * running executable's config file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;

namespace CampusGiveLessonsCommon
{
     public static class Common
     {
         public static string AccessApiUrl = "http://onlinecoursesys.example/GetData.ashx";
         /// <summary>
         /// 生成访问字符串
         /// </summary>
         public static string AccessMsg(string param1, string param2, string param3)
         {
             string str_ret = "{";
             // JavaScriptStringEncode escapes quotes and backslashes so a value cannot break the
             // JSON; for example, a"b becomes "param1":"a\"b".
             str_ret += "\"param1\":\"" + HttpUtility.JavaScriptStringEncode(param1) + "\"";
             str_ret += ",\"param2\":\"" + HttpUtility.JavaScriptStringEncode(param2) + "\"";
             str_ret += ",\"param3\":\"" + HttpUtility.JavaScriptStringEncode(param3) + "\"";
             str_ret += "}";
             return str_ret;
         }
         /// <summary>
         /// 获取DataTable中列内所有值
         /// </summary>
         public static string DataTableColumnToString(DataTable dtmsg, string columnname, string splitchar)
         {
             List<string> lstret = new List<string>();
             for (int i = 0; i < dtmsg.Rows.Count; i++)
             {
                 // DBNull and empty cells both give an empty string here and are skipped; a
                 // missing column name throws.
                 if (dtmsg.Rows[i][columnname].ToString().Length != 0)
                 {
                     string msg = dtmsg.Rows[i][columnname].ToString();
                     // The list keeps first-seen order with duplicates dropped, so rows A, "", B,
                     // A joined with "," give "A,B"; no rows give "".
                     if (!lstret.Contains(msg))
                         lstret.Add(msg);
                 }
             }
             return string.Join(splitchar, lstret.ToArray());
         }

         /// <summary>
         /// 将参数写入到配置文件中
         /// </summary>
         public static void UpdateAppSetting(string key, string newValue)
         {
             Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
             var setting = config.AppSettings.Settings;
             // An unknown key is ignored, so no new entry is ever added.
             if (setting[key] != null)
             {
                 setting[key].Value = newValue;
                 config.Save(ConfigurationSaveMode.Modified);
                 // Refreshing drops the cached section so that later AppSettings reads see the new
                 // value.
                 ConfigurationManager.RefreshSection(config.AppSettings.SectionInformation.Name);
             }
         }

     }
}
