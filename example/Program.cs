/*
 * Posts the first three command-line arguments as a JSON message to the configured access API and
 * prints the reply, then saves them comma-joined into the "Params" setting.
 */
using System;
using System.Configuration;
using System.Data;
using CampusGiveLessonsCommon;

Common.AccessApiUrl = ConfigurationManager.AppSettings["AccessApiUrl"];
Console.WriteLine(HttpAccessHelper.SendPostHttpRequest(Common.AccessApiUrl, Common.AccessMsg(args[0], args[1], args[2])));

DataTable dt = new DataTable();
dt.Columns.Add("param");
// Takes exactly args[0] to args[2]; fewer than three arguments throws. Empty and repeated values
// are dropped when joined.
foreach (string arg in args[..3])
    dt.Rows.Add(arg);
Common.UpdateAppSetting("Params", Common.DataTableColumnToString(dt, "param", ","));
Console.WriteLine(ConfigurationManager.AppSettings["Params"]);
