/*
 * Builds hashed request messages for a remote server and sends them: error logs become form-style
 * upload parameters handed to ThreadManager, while the version check is posted as JSON and its
 * reply parsed on the calling thread. Both message structs need the same call order: Init fills
 * the fields from ServerMsg, the setters add the payload, MakeMD5Code rewrites msgId and derives
 * accessToken, and only then do the Get builders copy the fields out. PARAMS keeps name/value
 * pairs in insertion order and renders them as a query string or as hand-built JSON object text. A
 * successful version reply is stored in UpdateClass.m_NewversionInfo and written to its ini
 * section "updateinfo".
 */
namespace RalviVan
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Only static entry points live here; the nested message types are structs, so their setters
    /// change the local variable they are called on, and a copy taken before a setter runs will not
    /// see that change.
    /// </summary>
    internal class RequestManager
    {
        /// <summary>
        /// Overwrites any Url already on MSG with the log upload endpoint built from
        /// ServerMsg.SERVER. It then passes the object to ThreadManager.AddServeceRequest and
        /// returns that call's result unchanged.
        /// </summary>
        public static bool SendServerLog(UploadParameterType MSG)
        {
            MSG.Url = "https://" + ServerMsg.SERVER + "/log/upload";
            return ThreadManager.AddServeceRequest(MSG);
        }

        /// <summary>
        /// 错误信息记录发送
        /// </summary>
        /// <param name="contact">异常信息简述</param>
        /// <param name="Systemmodel">错误场景</param>
        /// <param name="errcod">错误号</param>
        /// <param name="errmsg">错误信息</param>
        public static void SendMSGTOServer(string contact, string logtype, string Systemmodel, int errcod, string errmsg, bool sendtodevice, string filepath = null, Stream filestream = null)
        {
            // DateTime.Now.ToString() uses the current culture's general format, which resolves
            // only to the second. Two calls from the same MAC within one second therefore start
            // from the same raw id, and so end with the same hashed msgId and checkId.
            string MSGID = DateTime.Now.ToString() + ServerMsg.MAC;
            ExceptionMsg msg = new ExceptionMsg();
            // Init has to come before the setters, because it resets every payload field to "" or
            // 0 and would wipe values that were set earlier.
            msg.Init();
            msg.setmsgid(MSGID);
            msg.setContact(contact);
            msg.setlogtype(logtype);
            msg.setsystemmodel(Systemmodel);
            msg.seterrorcode(errcod);
            msg.seterrmsg(errmsg);
            // This runs after setmsgid because it hashes msgId, and before GetuploadParam because
            // that method copies msgId, checkId and accessToken as they are at that moment. If the
            // order were swapped, the raw timestamp id would be sent with an empty token.
            msg.MakeMD5Code();
            UploadParameterType uploadParamMsg = msg.GetuploadParam();
            // A file is attached only when both a path and a stream are supplied. If either is
            // missing, the log goes out with post parameters alone.
            if (!string.IsNullOrEmpty(filepath) && (filestream != null))
            {
                uploadParamMsg.FileNameValue = filepath;
                uploadParamMsg.UploadStream = filestream;
                // The stream is rewound so the upload reads it from the start even if the caller
                // has just written to it. Setting Position requires a seekable stream; a
                // non-seekable one throws NotSupportedException here.
                uploadParamMsg.UploadStream.Position = 0L;
            }
            SendServerLog(uploadParamMsg);
        }

        /// <summary>
        /// Catches every exception, so a failed MAC lookup or version request is only logged and
        /// never reaches the caller. On failure UpdateClass.m_NewversionInfo keeps its previous
        /// value.
        /// </summary>
        public static void GetNewVersionMsg()
        {
            try
            {
                if (string.IsNullOrEmpty(ServerMsg.MAC))
                {
                    // Fills the MAC first, because it becomes both the raw msgId here and the
                    // sourceId that Init reads from ServerMsg.MAC.
                    ServerMsg.GetMAC();
                }
                string MSGID = ServerMsg.MAC;
                BaseoneMsg msg = new BaseoneMsg();
                msg.Init();
                msg.setmsgid(MSGID);
                // BaseoneMsg.Init leaves msgType at 0, and MakeMD5Code skips the accessToken when
                // msgType is 0. So this call must come before MakeMD5Code.
                msg.setMSGType(0x68);
                msg.MakeMD5Code();
                NewversionInfo VersionMsg = new NewversionInfo();
                // Passed by ref so that the fields Getnewversioninfo assigns are seen in this
                // local even if NewversionInfo is a value type. The result is published only when
                // the call returns true.
                if (Getnewversioninfo(msg, ref VersionMsg))
                {
                    UpdateClass.m_NewversionInfo = VersionMsg;
                }
            }
            catch (Exception exception)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, exception.ToString(), false, "business");
            }
        }

        /// <summary>
        /// Posts the JSON from GetVersionParam and reads the "code" field of the reply. Code "200"
        /// fills newVersion from the reply and persists it, and returns true. Code "401" records
        /// the running version as the latest and also returns true. A missing code, any other code,
        /// or any exception returns false.
        /// </summary>
        public static bool Getnewversioninfo(BaseoneMsg MSG, ref NewversionInfo newVersion)
        {
            string PostURLString = "https://" + ServerMsg.SERVER + "/gateway/api";
            string PostData = MSG.GetVersionParam();
            // The body is encoded once so that ContentLength can be set from the UTF-8 byte count
            // rather than the character count. The two differ as soon as the text holds non-ASCII
            // characters.
            byte[] postData = Encoding.UTF8.GetBytes(PostData);
            string response = "";
            try
            {
                HttpWebRequest request = WebRequest.Create(PostURLString) as HttpWebRequest;
                request.Method = "POST";
                request.ContentLength = postData.Length;
                // Timeout is in milliseconds, so the connection and the response together may take
                // up to 10 seconds before a WebException is thrown and caught below.
                request.Timeout = 10000;
                request.ContentType = "application/json";
                // GetRequestStream is called only after Method, ContentLength and ContentType are
                // set, because headers cannot change once the request stream is open. Exactly
                // postData.Length bytes must be written to match ContentLength.
                Stream writeStream = request.GetRequestStream();
                writeStream.Write(postData, 0, postData.Length);
                writeStream.Close();
                response = HttpUtility.HttpRequest(request, null);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "最新版本程序版本信息" + response, false, "business");
                string code = ParseManager.ParseKeyValue("code", response, false);
                if (!string.IsNullOrEmpty(code))
                {
                    if (code == "200")
                    {
                        // Every value is stripped of double quotes because ParseKeyValue may
                        // return the JSON string token with its quotes still in place.
                        newVersion.m_Version = ParseManager.ParseKeyValue("versionCode", response, false).Replace("\"", "");
                        newVersion.m_versionDesc = ParseManager.ParseKeyValue("versionDesc", response, false).Replace("\"", "");
                        newVersion.m_MD5 = ParseManager.ParseKeyValue("firmwareMd5", response, false).Replace("\"", "");
                        newVersion.m_Downurl = ParseManager.ParseKeyValue("firmwareUrl", response, false).Replace("\"", "");
                        string firmsize = ParseManager.ParseKeyValue("firmwareSize", response, false).Replace("\"", "");
                        // double.Parse uses the current culture and throws FormatException on
                        // non-numeric text. In that case the catch returns false, but the
                        // m_Version, m_versionDesc, m_MD5 and m_Downurl fields have already been
                        // set on newVersion, and nothing has been written to the ini file.
                        newVersion.firmwareSize = double.Parse(firmsize);
                        UpdateClass.IniWriteValue("updateinfo", "version", newVersion.m_Version);
                        UpdateClass.IniWriteValue("updateinfo", "desc", newVersion.m_versionDesc);
                        // The MD5 value is stored under the ini key "file", not "md5". Readers of
                        // this section must use that key.
                        UpdateClass.IniWriteValue("updateinfo", "file", newVersion.m_MD5);
                        return true;
                    }
                    else if (code == "401")
                    {
                        // On "401" the installed version is reported as the newest one, so a
                        // comparison against the stored version sees no pending update. The other
                        // newVersion fields are left as they were.
                        newVersion.m_Version = update.GetCurrentVersion();
                        UpdateClass.IniWriteValue("updateinfo", "version", newVersion.m_Version);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "赋值" + newVersion.m_Version, false, "business");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, ex.Message, false, "business");
                return false;
            }
            return false;
        }

        /// <summary>
        /// Carries one error-log record. Unlike BaseoneMsg, its Init sets msgType and takes
        /// sourceModel from DEVICEMODEL. Its output is meant for GetuploadParam, and so for a
        /// form-style upload rather than JSON.
        /// </summary>
        public struct ExceptionMsg
        {
            private int sourceType;
            private string sourceModel;
            private string sourceVersion;
            private string sourceId;
            private string sessionId;
            private int msgType;
            private string msgId;
            private int secretVersion;
            private string accessToken;
            private string contact;
            private string sourceOsVersion;
            private string logType;
            private string sysModel;
            private string envInfo;
            private int errorCode;
            private string errorMsg;
            private string checkId;
            private string deviceModel;
            private string deviceVersion;
            /// <summary>
            /// Holds the list most recently built by GetParam; each call replaces it, so the
            /// contents never accumulate across calls.
            /// </summary>
            private PARAMS p;
            private string StrMD5;
            private UploadParameterType sendparam;
            public void Init()
            {
                this.sourceType = ServerMsg.SOURCETYPE_WINDOWS;
                this.sourceModel = ServerMsg.DEVICEMODEL;
                this.sourceVersion = ServerMsg.SOURCEVERSION_WINDOWS;
                // A null MAC passes this test and is copied into sourceId. Only an empty MAC
                // selects the fixed fallback identifier below.
                if (ServerMsg.MAC != "")
                {
                    this.sourceId = ServerMsg.MAC;
                }
                else
                {
                    this.sourceId = "FFFFFFFFFFFF";
                }
                this.sessionId = ServerMsg.SESSIONID_WINDOWS;
                this.msgType = ServerMsg.MSGTYPE_WINDOWS;
                this.secretVersion = ServerMsg.SECRETVERSION_WINDOWS;
                this.sourceOsVersion = ServerMsg.SOURCEOSSYSTEM_WINDOWS;
                this.logType = "";
                this.sysModel = "";
                this.envInfo = ServerMsg.ENVINFO;
                this.errorCode = 0;
                this.errorMsg = "";
                this.checkId = "";
                this.deviceModel = ServerMsg.DEVICEMODEL;
                this.deviceVersion = ServerMsg.DEVICEVERSION;
                this.msgId = "";
                this.accessToken = "";
                this.contact = "";
                this.StrMD5 = "";
                // Creating fresh PARAMS and UploadParameterType values here means a reused struct
                // starts from empty builders after Init.
                this.p = new PARAMS();
                this.sendparam = new UploadParameterType();
            }

            public void setContact(string m_contact)
            {
                this.contact = m_contact;
            }

            public void setlogtype(string m_Logtype)
            {
                this.logType = m_Logtype;
            }

            public void setmsgid(string m_msgid)
            {
                this.msgId = m_msgid;
            }

            public void setsystemmodel(string m_systemmodel)
            {
                this.sysModel = m_systemmodel;
            }

            public void seterrorcode(int m_errcode)
            {
                this.errorCode = m_errcode;
            }

            public void seterrmsg(string m_errmsg)
            {
                this.errorMsg = m_errmsg;
            }

            public void setaccesstoken(string m_accesstoken)
            {
                this.accessToken = m_accesstoken;
            }

            public void setcheckid(string m_checkid)
            {
                this.checkId = m_checkid;
            }

            public string getcheckid()
            {
                return this.checkId;
            }

            /// <summary>
            /// Adds the pairs in a fixed order, and that order is the order getStringParams emits
            /// them. Integer fields are converted with ToString, so errorCode 0 becomes "0".
            /// </summary>
            public RequestManager.PARAMS GetParam()
            {
                this.p = new RequestManager.PARAMS();
                this.p.AddParam("sourceType", this.sourceType.ToString());
                this.p.AddParam("sourceModel", this.sourceModel);
                this.p.AddParam("sourceVersion", this.sourceVersion);
                this.p.AddParam("sourceId", this.sourceId);
                this.p.AddParam("sessionId", this.sessionId);
                this.p.AddParam("msgType", this.msgType.ToString());
                this.p.AddParam("msgId", this.msgId);
                this.p.AddParam("secretVersion", this.secretVersion.ToString());
                this.p.AddParam("accessToken", this.accessToken);
                this.p.AddParam("contact", this.contact);
                this.p.AddParam("sourceOsVersion", this.sourceOsVersion);
                this.p.AddParam("logType", this.logType);
                this.p.AddParam("sysModel", this.sysModel);
                this.p.AddParam("envInfo", this.envInfo);
                this.p.AddParam("errorCode", this.errorCode.ToString());
                this.p.AddParam("errorMsg", this.errorMsg);
                this.p.AddParam("checkId", this.checkId);
                this.p.AddParam("deviceModel", this.deviceModel);
                this.p.AddParam("deviceVersion", this.deviceVersion);
                return this.p;
            }

            /// <summary>
            /// Builds a new UploadParameterType on every call, so calling it twice does not add the
            /// same keys twice to one PostParameters collection. The values are whatever the fields
            /// hold at call time.
            /// </summary>
            public UploadParameterType GetuploadParam()
            {
                this.sendparam = new UploadParameterType();
                this.sendparam.PostParameters.Add("accessToken", this.accessToken);
                this.sendparam.PostParameters.Add("msgId", this.msgId);
                this.sendparam.PostParameters.Add("msgType", this.msgType.ToString());
                this.sendparam.PostParameters.Add("secretVersion", this.secretVersion.ToString());
                this.sendparam.PostParameters.Add("sourceId", this.sourceId);
                this.sendparam.PostParameters.Add("sourceModel", this.sourceModel);
                this.sendparam.PostParameters.Add("sourceType", this.sourceType.ToString());
                this.sendparam.PostParameters.Add("sourceVersion", this.sourceVersion);
                this.sendparam.PostParameters.Add("sessionId", this.sessionId);
                this.sendparam.PostParameters.Add("contact", this.contact);
                this.sendparam.PostParameters.Add("sourceOsVersion", this.sourceOsVersion);
                this.sendparam.PostParameters.Add("logType", this.logType);
                this.sendparam.PostParameters.Add("sysModel", this.sysModel);
                this.sendparam.PostParameters.Add("envInfo", this.envInfo);
                this.sendparam.PostParameters.Add("errorCode", this.errorCode.ToString());
                this.sendparam.PostParameters.Add("errorMsg", this.errorMsg);
                this.sendparam.PostParameters.Add("checkId", this.checkId);
                this.sendparam.PostParameters.Add("deviceModel", this.deviceModel);
                this.sendparam.PostParameters.Add("deviceVersion", this.deviceVersion);
                return this.sendparam;
            }

            /// <summary>
            /// Replaces msgId with the lowercase hex MD5 of msgId followed by ServerMsg.SECRET, and
            /// copies that value into checkId. Each byte formats as two hex digits, so the result
            /// is always 32 characters. Calling it again hashes the already-hashed id, and an empty
            /// msgId leaves both fields unchanged.
            /// </summary>
            public void MakeMD5MsgID()
            {
                if (!string.IsNullOrEmpty(this.msgId))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                    // .NET Core, so a non-ASCII msgId or secret can hash differently depending on
                    // the runtime and the machine settings.
                    byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(this.msgId + ServerMsg.SECRET));
                    this.StrMD5 = "";
                    for (int i = 0; i < hash.Length; i++)
                    {
                        this.StrMD5 = this.StrMD5 + string.Format("{0:x2}", hash[i]);
                    }
                    this.setmsgid(this.StrMD5);
                    this.setcheckid(this.StrMD5);
                }
            }

            /// <summary>
            /// Derives accessToken from the already-hashed msgId. For example, sourceType 1,
            /// sourceId "AB", msgType 7 and msgId "9f…" concatenate to "1AB79f…" followed by the
            /// secret, and that text is hashed to 32 hex characters. If any of the five inputs is 0
            /// or empty, accessToken keeps the "" set by Init.
            /// </summary>
            public void MakeMD5Code()
            {
                this.MakeMD5MsgID();
                if (((((this.sourceType != 0) && !string.IsNullOrEmpty(this.sourceId)) && (this.msgType != 0)) && !string.IsNullOrEmpty(this.msgId)) && !string.IsNullOrEmpty(ServerMsg.SECRET))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(string.Concat(this.sourceType, this.sourceId, this.msgType, this.msgId, ServerMsg.SECRET)));
                    this.StrMD5 = "";
                    for (int i = 0; i < hash.Length; i++)
                    {
                        this.StrMD5 = this.StrMD5 + string.Format("{0:x2}", hash[i]);
                    }
                    this.setaccesstoken(this.StrMD5);
                }
            }
        }

        /// <summary>
        /// Builds JSON requests: a head that identifies the client, plus one body per request kind.
        /// Init does not set msgType, so setMSGType must be called before MakeMD5Code for an
        /// accessToken to be produced.
        /// </summary>
        public struct BaseoneMsg
        {
            private int sourceType;
            private string sourceModel;
            private string sourceVersion;
            private string sourceId;
            private string sessionId;
            private int msgType;
            private string msgId;
            private int secretVersion;
            private string accessToken;
            private string contact;
            private string sourceOsVersion;
            private string logType;
            private string sysModel;
            private string envInfo;
            private int errorCode;
            private string errorMsg;
            private string checkId;
            private string deviceModel;
            private string deviceVersion;
            private PARAMS body;
            private PARAMS head;
            private string StrMD5;
            private UploadParameterType sendparam;
            public void Init()
            {
                this.sourceType = ServerMsg.SOURCETYPE_WINDOWS;
                // Uses SOURCEMODEL_WINDOWS here, whereas ExceptionMsg uses DEVICEMODEL, so the two
                // message kinds can report different sourceModel values.
                this.sourceModel = ServerMsg.SOURCEMODEL_WINDOWS;
                this.sourceVersion = ServerMsg.SOURCEVERSION_WINDOWS;
                if (ServerMsg.MAC != "")
                {
                    this.sourceId = ServerMsg.MAC;
                }
                else
                {
                    this.sourceId = "FFFFFFFFFFFF";
                }
                this.sessionId = ServerMsg.SESSIONID_WINDOWS;
                this.secretVersion = ServerMsg.SECRETVERSION_WINDOWS;
                this.sourceOsVersion = ServerMsg.SOURCEOSSYSTEM_WINDOWS;
                this.logType = "";
                this.sysModel = "";
                this.envInfo = ServerMsg.ENVINFO;
                this.errorCode = 0;
                this.errorMsg = "";
                this.checkId = "";
                this.deviceModel = ServerMsg.DEVICEMODEL;
                this.deviceVersion = ServerMsg.DEVICEVERSION;
                this.msgId = "";
                this.accessToken = "";
                this.contact = "";
                this.StrMD5 = "";
                this.body = new PARAMS();
                this.head = new PARAMS();
                this.sendparam = new UploadParameterType();
            }

            public void setMSGType(int m_msgtype)
            {
                this.msgType = m_msgtype;
            }

            public void setContact(string m_contact)
            {
                this.contact = m_contact;
            }

            public void setlogtype(string m_Logtype)
            {
                this.logType = m_Logtype;
            }

            public void setmsgid(string m_msgid)
            {
                this.msgId = m_msgid;
            }

            public void setsystemmodel(string m_systemmodel)
            {
                this.sysModel = m_systemmodel;
            }

            public void seterrorcode(int m_errcode)
            {
                this.errorCode = m_errcode;
            }

            public void seterrmsg(string m_errmsg)
            {
                this.errorMsg = m_errmsg;
            }

            public void setaccesstoken(string m_accesstoken)
            {
                this.accessToken = m_accesstoken;
            }

            public void setcheckid(string m_checkid)
            {
                this.checkId = m_checkid;
            }

            public string getcheckid()
            {
                return this.checkId;
            }

            /// <summary>
            /// Produces text such as
            /// {"head":{"sourceType":1,"sourceModel":"x",…},"body":{"deviceSn":"…"}}. The head goes
            /// through getStringBody_Getserver, which leaves numeric fields unquoted, while
            /// getStringBody quotes every body value.
            /// </summary>
            public string GetParam()
            {
                this.head = new PARAMS();
                this.head.AddParam("sourceType", this.sourceType.ToString());
                this.head.AddParam("sourceModel", this.sourceModel);
                this.head.AddParam("sourceVersion", this.sourceVersion);
                this.head.AddParam("sourceId", this.sourceId);
                this.head.AddParam("sessionId", this.sessionId);
                this.head.AddParam("msgType", this.msgType.ToString());
                this.head.AddParam("msgId", this.msgId);
                this.head.AddParam("secretVersion", this.secretVersion.ToString());
                this.head.AddParam("accessToken", this.accessToken);
                this.body = new PARAMS();
                this.body.AddParam("deviceSn", ServerMsg.DEVICESN);
                return ("{\"head\":" + this.head.getStringBody_Getserver() + ",\"body\":" + this.body.getStringBody() + "}");
            }

            /// <summary>
            /// logintimes and spacetimes are inserted without quotes, so they must already be
            /// numeric text for the result to parse as JSON. Both index entries carry today's date,
            /// and collectTime carries the current local time to the second.
            /// </summary>
            public string GethabitParam(string logintimes, string spacetimes)
            {
                this.head = new PARAMS();
                this.head.AddParam("sourceType", this.sourceType.ToString());
                this.head.AddParam("sourceModel", this.sourceModel);
                this.head.AddParam("sourceVersion", this.sourceVersion);
                this.head.AddParam("sourceId", this.sourceId);
                this.head.AddParam("sessionId", this.sessionId);
                this.head.AddParam("msgType", this.msgType.ToString());
                this.head.AddParam("msgId", this.msgId);
                this.head.AddParam("secretVersion", this.secretVersion.ToString());
                this.head.AddParam("accessToken", this.accessToken);
                string today = DateTime.Now.ToString("yyyy-MM-dd");
                string body = "\"body\":{\"collectTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"index\":[{\"key\":\"pcOpenTimes\",\"value\":" + logintimes + ",\"date\":\"" + today + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"pcSharedSpaceClickTimes\",\"value\":" + spacetimes + ",\"date\":\"" + today + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"}]}";
                return ("{\"head\":" + this.head.getStringBody_Getserver() + "," + body + "}");
            }

            /// <summary>
            /// The body is built only when arr has exactly 11 entries, and any other length leaves
            /// body empty. Within that body, arr[0] to arr[8] map in order to the eight count keys,
            /// responstime supplies the tenth entry, and every entry is dated yesterday.
            /// </summary>
            public string GettotalParam(string[] arr, string responstime)
            {
                this.head = new PARAMS();
                this.head.AddParam("sourceType", this.sourceType.ToString());
                this.head.AddParam("sourceModel", this.sourceModel);
                this.head.AddParam("sourceVersion", this.sourceVersion);
                this.head.AddParam("sourceId", this.sourceId);
                this.head.AddParam("sessionId", this.sessionId);
                this.head.AddParam("msgType", this.msgType.ToString());
                this.head.AddParam("msgId", this.msgId);
                this.head.AddParam("secretVersion", this.secretVersion.ToString());
                this.head.AddParam("accessToken", this.accessToken);
                // AddDays(-1.0) on the local time gives the previous calendar day even across a
                // month boundary; for example, a call on March 1 yields the last day of February.
                string yesterday = DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd");
                string body = "";
                if (arr.Length == 11)
                {
                    body = "\"body\":{\"collectTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\",\"index\":[{\"key\":\"loginCount\",\"value\":" + arr[0] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"tutkCount\",\"value\":" + arr[1] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"orbwebCount\",\"value\":" + arr[2] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"baseoneCount\",\"value\":" + arr[3] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"localCount\",\"value\":" + arr[4] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"tutkSuccessCount\",\"value\":" + arr[5] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"orbwebSuccessCount\",\"value\":" + arr[6] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"baseoneSuccessCount\",\"value\":" + arr[7] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"localSuccessCount\",\"value\":" + arr[8] + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"},{\"key\":\"responseTime\",\"value\":" + responstime + ",\"date\":\"" + yesterday + "\",\"deviceSn\":\"" + ServerMsg.DEVICESN + "\"}]}";
                }
                return ("{\"head\":" + this.head.getStringBody_Getserver() + "," + body + "}");
            }

            public string GetLocalParam()
            {
                this.head = new PARAMS();
                this.head.AddParam("sourceType", this.sourceType.ToString());
                this.head.AddParam("sourceModel", this.sourceModel);
                this.head.AddParam("sourceVersion", this.sourceVersion);
                this.head.AddParam("sourceId", this.sourceId);
                this.head.AddParam("sessionId", this.sessionId);
                this.head.AddParam("msgType", this.msgType.ToString());
                this.head.AddParam("msgId", this.msgId);
                this.head.AddParam("secretVersion", this.secretVersion.ToString());
                this.head.AddParam("accessToken", this.accessToken);
                // The head is the same as in the other builders, but the body is an empty JSON
                // object.
                string body = "\"body\":{}";
                return ("{\"head\":" + this.head.getStringBody_Getserver() + "," + body + "}");
            }

            /// <summary>
            /// Getnewversioninfo uses this as its request body: the head, plus a body with a single
            /// quoted firmwareCode entry.
            /// </summary>
            public string GetVersionParam()
            {
                this.head = new PARAMS();
                this.head.AddParam("sourceType", this.sourceType.ToString());
                this.head.AddParam("sourceModel", this.sourceModel);
                this.head.AddParam("sourceVersion", this.sourceVersion);
                this.head.AddParam("sourceId", this.sourceId);
                this.head.AddParam("sessionId", this.sessionId);
                this.head.AddParam("msgType", this.msgType.ToString());
                this.head.AddParam("msgId", this.msgId);
                this.head.AddParam("secretVersion", this.secretVersion.ToString());
                this.head.AddParam("accessToken", this.accessToken);
                this.body = new PARAMS();
                this.body.AddParam("firmwareCode", "com.tortanix.ralvivan");
                return ("{\"head\":" + this.head.getStringBody_Getserver() + ",\"body\":" + this.body.getStringBody() + "}");
            }

            /// <summary>
            /// Same field set and order as ExceptionMsg.GetuploadParam, built on a fresh object
            /// each call.
            /// </summary>
            public UploadParameterType GetuploadParam()
            {
                this.sendparam = new UploadParameterType();
                this.sendparam.PostParameters.Add("accessToken", this.accessToken);
                this.sendparam.PostParameters.Add("msgId", this.msgId);
                this.sendparam.PostParameters.Add("msgType", this.msgType.ToString());
                this.sendparam.PostParameters.Add("secretVersion", this.secretVersion.ToString());
                this.sendparam.PostParameters.Add("sourceId", this.sourceId);
                this.sendparam.PostParameters.Add("sourceModel", this.sourceModel);
                this.sendparam.PostParameters.Add("sourceType", this.sourceType.ToString());
                this.sendparam.PostParameters.Add("sourceVersion", this.sourceVersion);
                this.sendparam.PostParameters.Add("sessionId", this.sessionId);
                this.sendparam.PostParameters.Add("contact", this.contact);
                this.sendparam.PostParameters.Add("sourceOsVersion", this.sourceOsVersion);
                this.sendparam.PostParameters.Add("logType", this.logType);
                this.sendparam.PostParameters.Add("sysModel", this.sysModel);
                this.sendparam.PostParameters.Add("envInfo", this.envInfo);
                this.sendparam.PostParameters.Add("errorCode", this.errorCode.ToString());
                this.sendparam.PostParameters.Add("errorMsg", this.errorMsg);
                this.sendparam.PostParameters.Add("checkId", this.checkId);
                this.sendparam.PostParameters.Add("deviceModel", this.deviceModel);
                this.sendparam.PostParameters.Add("deviceVersion", this.deviceVersion);
                return this.sendparam;
            }

            /// <summary>
            /// Works the same way as ExceptionMsg.MakeMD5MsgID: a 32-character lowercase hex MD5 of
            /// msgId plus the secret replaces msgId and also becomes checkId.
            /// </summary>
            public void MakeMD5MsgID()
            {
                if (!string.IsNullOrEmpty(this.msgId))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(this.msgId + ServerMsg.SECRET));
                    this.StrMD5 = "";
                    for (int i = 0; i < hash.Length; i++)
                    {
                        this.StrMD5 = this.StrMD5 + string.Format("{0:x2}", hash[i]);
                    }
                    this.setmsgid(this.StrMD5);
                    this.setcheckid(this.StrMD5);
                }
            }

            /// <summary>
            /// The same two-stage hash as ExceptionMsg.MakeMD5Code. Because Init here leaves
            /// msgType at 0, the token stays empty unless setMSGType has been called first.
            /// </summary>
            public void MakeMD5Code()
            {
                this.MakeMD5MsgID();
                if (((((this.sourceType != 0) && !string.IsNullOrEmpty(this.sourceId)) && (this.msgType != 0)) && !string.IsNullOrEmpty(this.msgId)) && !string.IsNullOrEmpty(ServerMsg.SECRET))
                {
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(string.Concat(this.sourceType, this.sourceId, this.msgType, this.msgId, ServerMsg.SECRET)));
                    this.StrMD5 = "";
                    for (int i = 0; i < hash.Length; i++)
                    {
                        this.StrMD5 = this.StrMD5 + string.Format("{0:x2}", hash[i]);
                    }
                    this.setaccesstoken(this.StrMD5);
                }
            }
        }

        /// <summary>
        /// An ordered list of name/value pairs. Because this is a struct, a copy made before the
        /// first AddParam keeps a null list, while a copy made afterwards shares the same List
        /// instance.
        /// </summary>
        public struct PARAMS
        {
            public List<PARAM> listParams;
            /// <summary>
            /// The list is created lazily on the first call, so a default PARAMS needs no
            /// initialization. Duplicate names are kept and are emitted once for each time they
            /// were added.
            /// </summary>
            public void AddParam(string strParam, string strValue)
            {
                PARAM param = new PARAM();
                param.strParam = strParam;
                param.strValue = strValue;
                if (this.listParams == null)
                {
                    this.listParams = new List<PARAM>();
                }
                this.listParams.Add(param);
            }

            /// <summary>
            /// Skips pairs whose value is null or empty. Separators are counted only over emitted
            /// pairs, so no leading or doubled "&amp;" appears. For example, pairs a="x&amp;y",
            /// b="" and c="1+1" give "a=x%26y&amp;c=1%2B1".
            /// </summary>
            public string getStringParams()
            {
                string strParams = "";
                int iTmp = 0;
                if (this.listParams == null)
                {
                    return strParams;
                }
                foreach (PARAM item in this.listParams)
                {
                    if (string.IsNullOrEmpty(item.strValue))
                    {
                        continue;
                    }
                    if (iTmp != 0)
                    {
                        strParams = strParams + "&";
                    }
                    // Only "&", "#" and "+" are percent-encoded. Spaces, "=" and non-ASCII
                    // characters pass through unchanged.
                    string value = item.strValue.Replace("&", "%26");
                    value = value.Replace("#", "%23");
                    value = value.Replace("+", "%2B");
                    strParams = strParams + item.strParam + "=" + value;
                    iTmp++;
                }
                return strParams;
            }

            /// <summary>
            /// Every value is wrapped in quotes as-is, with no escaping of quotes or backslashes
            /// inside it. listParams must be non-null, meaning AddParam was called at least once,
            /// or the foreach throws NullReferenceException.
            /// </summary>
            public string getStringBody()
            {
                string strParams = "{";
                int iTmp = 0;
                foreach (PARAM item in this.listParams)
                {
                    if (iTmp != 0)
                    {
                        strParams = strParams + ",";
                    }
                    strParams = strParams + "\"";
                    strParams = strParams + item.strParam;
                    strParams = strParams + "\":";
                    strParams = strParams + "\"";
                    strParams = strParams + item.strValue;
                    strParams = strParams + "\"";
                    iTmp++;
                }
                strParams = strParams + "}";
                return strParams;
            }

            /// <summary>
            /// Quotes only the six string-typed head keys and emits every other value bare. For
            /// example, sourceType "1" becomes "sourceType":1 while sourceId "AB" becomes
            /// "sourceId":"AB". A bare value that is empty or non-numeric therefore produces text
            /// that does not parse as JSON.
            /// </summary>
            public string getStringBody_Getserver()
            {
                string strParams = "{";
                int iTmp = 0;
                foreach (PARAM item in this.listParams)
                {
                    if (iTmp != 0)
                    {
                        strParams = strParams + ",";
                    }
                    strParams = strParams + "\"";
                    strParams = strParams + item.strParam;
                    strParams = strParams + "\":";
                    if (((((item.strParam == "sourceModel") || (item.strParam == "sourceVersion")) || ((item.strParam == "sourceId") || (item.strParam == "sessionId"))) || (item.strParam == "msgId")) || (item.strParam == "accessToken"))
                    {
                        strParams = strParams + "\"";
                    }
                    strParams = strParams + item.strValue;
                    if (((((item.strParam == "sourceModel") || (item.strParam == "sourceVersion")) || ((item.strParam == "sourceId") || (item.strParam == "sessionId"))) || (item.strParam == "msgId")) || (item.strParam == "accessToken"))
                    {
                        strParams = strParams + "\"";
                    }
                    iTmp++;
                }
                strParams = strParams + "}";
                return strParams;
            }

            /// <summary>
            /// Empties the existing list but keeps the same instance, so struct copies that share
            /// the list are emptied too. A PARAMS whose list was never created stays null.
            /// </summary>
            public void Clear()
            {
                if (this.listParams != null)
                {
                    this.listParams.Clear();
                }
            }

            public struct PARAM
            {
                public string strParam;
                public string strValue;
                /// <summary>
                /// Sets both fields to empty strings rather than leaving them null.
                /// </summary>
                public PARAM(string str="")
                {
                    this.strParam = "";
                    this.strValue = "";
                }
            }
        }
    }
}
