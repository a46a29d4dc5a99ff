/*
 * Loads a plugin assembly inside a new AppDomain and builds a Control, a Form or a method result
 * from it by reflection. AssemblyLoadClass does that loading inside the new domain, and
 * AppDomainStruct carries the result back together with the domain so the domain can be unloaded
 * when the control is disposed. AppLog appends timestamped lines to per-day text files under an
 * AppLog folder in the run directory, moving to numbered files once a file passes about 2 MB, and
 * can delete old .txt logs. BasicForm passes "ID:info" messages to the other BasicForm windows in
 * this process, and to other processes' main windows through WM_COPYDATA. KillProcess looks up
 * process owners through WMI and kills those that belong to the current user and whose main window
 * is the given window.
 */
using System;
using System.Text;
using System.Security.Cryptography;


using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Policy;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Management;
using System.Data;
using LorlaLio.PTApi;
using LorlaLio.DBAccess;
using PublicModule;


namespace LorlaLio.PTApi
{
    #region 应用程序域类,和InstanceInfo类实例化应用程序域的重要类
    //public类，即对外公用部分 
    public class AppDomainClass
    {
        //请注意InstanceInfo类参数m_InstanceInfo的所有属性。
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppDomainStruct CreateInstance(string friendlyName, string assemblyName, string typeName, InstanceInfo m_InstanceInfo)
        {
            //1、参数传的是friendlyName,实例化当前的应用程序域名称应用程序域。
            AppDomain dom = AppDomain.CreateDomain(friendlyName);

            //2、在当前应用程序域创建一个可以创建TopLevelClass类有用的对象，并解实例到这个应用程序域的代表。
            //assemblyName程序集名称，typeName类型名称，使引用目录区分大小写（一般不为true），
            //binder绑定构造函数（一般为第5个参数为true的时候为空），
            //args参数，获取方式和参数对象列表相同（匹配最近的构造函数），
            //culture用于生成CultureInfo对象的System.Globalization.CultureInfo对象的名称，一般为空
            AssemblyLoadClass InitObj = (AssemblyLoadClass)dom.CreateInstanceAndUnwrap(
                assemblyName,
                typeName,
                false,
                BindingFlags.Default,
                null,
                m_InstanceInfo.GetParams(),
                null, null, null);

            //3、得到结果
            InitObj.m_AppDomainStruct.AloneAppDomain = dom;//请注意AppDomainStruct类型。
            // Setting AloneAppDomain before returning is what lets the Disposed handler in
            // AppDomainStruct unload this domain later; if it were left null the handler would
            // fall back to the current domain. The cast above requires typeName to resolve to
            // AssemblyLoadClass, and the five-element argument array selects its five-parameter
            // constructor, which does the actual loading inside the new domain.
            return InitObj.m_AppDomainStruct;
        }
    }

    //使用反射延迟加载程序集（动态加载）
    public class InstanceInfo
    {
        //1、代表所加载的程序集文件路径和文件名。
        public string LoadFile;
        //2、代表构造函数中与控件或窗体名称的字符串（命名空间.类名称类或接口）
        public string NameSpaceAndClass;
        //3、代表加载程序集或函数函数传入的参数（一个任意类型的数组）
        public object[] ParamsObjects;
        //4、代表函数名称。只有为加载函数的时候（AssemblyLoadType.Function）作用。
        public string FunctionName;
        //5、返回值AssemblyLoadType.Function时候：
        //说明：
        //1、调用函数：在InstanceInfo设置LoadType属性为AssemblyLoadType.Function。
        //调用后如果执行成功则返回为函数返回的Control（窗体）控件或object对象。
        //2、创建窗体（Form）：在InstanceInfo设置LoadType属性为AssemblyLoadType.Form。
        //调用后如果执行成功则返回为函数返回的Form窗体对象。
        //3、创建控件（Control）：在InstanceInfo设置LoadType属性为AssemblyLoadType.Control。
        //调用后如果执行成功则返回为函数返回的Control（窗体）控件。

        public AssemblyLoadType LoadType;

        /// <summary>
        /// 返回InstanceInfo对象的参数数组。包含InstanceInfo所有基本属性。
        /// 以上5个属性，做完各种参数调整后，整合为参数数组返回使用。
        /// </summary>
        /// <returns>返回AppDomainClass类CreateInstance方法可以需要的参数数组。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] GetParams()
        {
            // The slot order must match the AssemblyLoadClass constructor's parameters (file, type
            // name, argument array, method name, load type), because CreateInstanceAndUnwrap picks
            // the constructor by these five runtime arguments.
            object[] objs = new object[5];
            objs[0] = LoadFile;
            objs[1] = NameSpaceAndClass;
            // ParamsObjects is stored as one element, so it reaches the constructor as a single
            // object[] argument rather than being spread into separate arguments.
            objs[2] = ParamsObjects;
            objs[3] = FunctionName;
            objs[4] = LoadType;

            return objs;

        }
    }

    //本示例实例化单应用程序域的构造函数，特别重要，替代remoting的托管方法。返回二个值如下：
    [Serializable]
    public class AppDomainStruct
    {
        /// <summary>
        /// Assigned only through ControlOrForm, which also hooks the control's Disposed event.
        /// </summary>
        Control m_Control;
        object m_ReturnObject;
        /// <summary>
        /// Domain that hosts the loaded assembly; the Disposed handler reads it to decide what to
        /// unload.
        /// </summary>
        System.AppDomain m_AppDomain;
        //1、返回值为object类型的值。
        public object ReturnObject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_ReturnObject;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_ReturnObject = value;
            }
        }

        //2、返回值control窗体。
        public Control ControlOrForm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_Control;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null throws NullReferenceException at the subscription below, because
                // the stored field is dereferenced immediately.
                m_Control = value;
                #region 注册事件
                //窗体卸载后卸载应用程序域。
                m_Control.Disposed += new System.EventHandler(m_Control_Disposed);    
                #endregion
            }
        }

        //3、返回值应用程序域。
        public AppDomain AloneAppDomain
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AppDomain; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AppDomain = value; }
        }

        /// <summary>
        /// Runs when the assigned control is disposed. It uses AloneAppDomain, or the current
        /// domain when that is null, and the IsDefaultAppDomain check keeps the process's primary
        /// domain from being unloaded, so only secondary domains are torn down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void m_Control_Disposed(object sender, EventArgs e)
        {
            //窗体卸载后卸载应用程序域。
            System.AppDomain dom = AloneAppDomain ?? System.AppDomain.CurrentDomain;
            if (!dom.IsDefaultAppDomain())
                System.AppDomain.Unload(dom);//参数值是为这应用程序域。
        }
    }

    //1）在基础平面（框架）类中实例化并封装，以此隐藏机制。
    //当然，如果只通过Control通用类来操作，可以不实例化。
    [Serializable]
    public class AssemblyLoadClass
    {
        /// <summary>
        /// Created empty by both constructors; ControlOrForm stays null with the parameterless
        /// constructor or when the load type matches no case.
        /// </summary>
        public AppDomainStruct m_AppDomainStruct;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyLoadClass()
        {
            this.m_AppDomainStruct = new AppDomainStruct();
        }

        /// <summary>
        /// When called from AppDomainClass.CreateInstance this runs inside the new domain, so every
        /// assembly load below happens there. LoadType picks the loader; any value other than the
        /// three handled cases leaves the struct empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyLoadClass(string LoadFile, string NameSpaceAndClass, object[] ParamsObjects, string FunctionName, AssemblyLoadType LoadType)
        {
            this.m_AppDomainStruct = new AppDomainStruct();

            switch (LoadType)
            {
                case AssemblyLoadType.Control:
                    m_AppDomainStruct.ControlOrForm = StartCreateInstanceControl(LoadFile, NameSpaceAndClass, ParamsObjects);
                    break;
                case AssemblyLoadType.Form:
                    m_AppDomainStruct.ControlOrForm = StartCreateInstanceForm(LoadFile, NameSpaceAndClass, ParamsObjects);
                    break;
                case AssemblyLoadType.Function:
                    // Only Control results are kept; ReturnObject is not set in this path, so a
                    // non-Control return value is not stored anywhere in the struct.
                    object o = StartCreateInstanceFunction(LoadFile, NameSpaceAndClass, FunctionName, ParamsObjects);
                    if (o is Control)
                        m_AppDomainStruct.ControlOrForm = o as Control;
                    else if (o is Form)
                        m_AppDomainStruct.ControlOrForm = o as Form;
                    break;
                default:
                    break;
            }

        }


        //启动一个卸载后的应用程序域------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Control StartCreateInstanceControl(string LoadFile, string NameSpaceAndClass, object[] ParamsObjects)
        {
            // A null LoadFile or NameSpaceAndClass throws NullReferenceException at Trim, and a
            // null ParamsObjects throws at the Length check.
            Control tControl = null;
            //加载程序集文件。
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.LoadFrom(LoadFile.Trim());
            //定义要实例化的类型。
            string strType = NameSpaceAndClass.Trim();

            // An empty argument array takes the default-constructor path; anything longer picks a
            // constructor by matching the runtime types of ParamsObjects.
            if (ParamsObjects.Length <= 0)
            {
                //定义要实例化的类型。
                Type objType = null;
                objType = myAssembly.GetType(strType);
                // GetType with the trimmed name is case-sensitive; an unknown type name raises
                // CreateInstanceException instead of continuing with null.
                if (objType == null)
                    throw new CreateInstanceException();

                object strObj = myAssembly.CreateInstance(strType);
                // The 'as' cast yields null when the created object is not a Control, so this
                // branch can return null without throwing.
                tControl = strObj as Control;
            }
            else
            {
                //定义要实例化的类型。
                Type objType = null;
                objType = myAssembly.GetType(strType);
                if (objType == null)
                    throw new CreateInstanceException();

                //实类型构造一个窗体。
                //BindingFlags为构造函数匹配类型。object[] objs为属性或参数对象。
                System.Reflection.BindingFlags objBindFlag = System.Reflection.BindingFlags.CreateInstance;
                // Here the direct cast throws InvalidCastException for a non-Control, unlike the
                // 'as' in the no-argument branch, and ignoreCase is passed as true.
                tControl = (Control)myAssembly.CreateInstance(objType.FullName, true, objBindFlag, null, ParamsObjects, null, null);
            }

            return tControl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Form StartCreateInstanceForm(string LoadFile, string NameSpaceAndClass, object[] ParamsObjects)
        {
            // Same steps as StartCreateInstanceControl but with Form: a non-Form object gives null
            // in the no-argument branch and InvalidCastException in the argument branch.
            Form tWindow = null;
            //加载程序集文件。
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.LoadFrom(LoadFile.Trim());
            //定义要实例化的类型。
            string strType = NameSpaceAndClass.Trim();

            if (ParamsObjects.Length <= 0)
            {
                //定义要实例化的类型。
                Type objType = null;
                objType = myAssembly.GetType(strType);
                if (objType == null)
                    throw new CreateInstanceException();

                object strObj = myAssembly.CreateInstance(strType);
                tWindow = strObj as Form;
            }
            else
            {
                //定义要实例化的类型。
                Type objType = null;
                objType = myAssembly.GetType(strType);
                if (objType == null)
                    throw new CreateInstanceException();

                //实类型构造一个窗体。
                //BindingFlags为构造函数匹配类型。object[] objs为属性或参数对象。
                System.Reflection.BindingFlags objBindFlag = System.Reflection.BindingFlags.CreateInstance;
                tWindow = (Form)myAssembly.CreateInstance(objType.FullName, true, objBindFlag, null, ParamsObjects, null, null);
            }

            return tWindow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object StartCreateInstanceFunction(string LoadFile, string NameSpaceAndClass, string FunctionName, object[] ParamsObjects)
        {
            // Unlike the two loaders above, this one uses Assembly.LoadFile with the path
            // untrimmed and does not branch on ParamsObjects; the array goes straight to Invoke,
            // so null or an empty array both suit a parameterless method.
            object returnObj = null;
            //加载程序集文件。
            System.Reflection.Assembly myAssembly = null;
            Type MyType = null;
            object MyDllObj = null;
            try
            {
                myAssembly = System.Reflection.Assembly.LoadFile(LoadFile);
                MyType = myAssembly.GetType(NameSpaceAndClass);
                if (MyType == null)
                    throw new CreateInstanceException();

                // GetMethod by name alone throws AmbiguousMatchException when the name is
                // overloaded, and returns null when it is absent, which makes the Invoke below
                // throw NullReferenceException.
                System.Reflection.MethodInfo objFun = MyType.GetMethod(FunctionName);
                //创建对象
                MyDllObj = myAssembly.CreateInstance(NameSpaceAndClass);
                returnObj = objFun.Invoke(MyDllObj, ParamsObjects);
                //返回值
                return returnObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing these locals does not release the assembly; a loaded assembly stays
                // loaded until its AppDomain is unloaded.
                myAssembly = null;
                MyType = null;
                MyDllObj = null;
            }
        }

    }


    //自定义异常
    public class CreateInstanceException : Exception
    {
        /// <summary>
        /// Thrown by the loaders above when the type name is not found in the loaded assembly.
        /// </summary>
        public CreateInstanceException() { }
        public CreateInstanceException(string message) : base(message) { }
    }

    #endregion

    #region 日志类
    /// <summary>
    /// All members are static. Every path that is not absolute is resolved against
    /// PTPublicInfo.GetCurRunPath(), and every writer swallows its own errors, so logging never
    /// throws to callers.
    /// </summary>
    public class AppLog
    {
        /// <summary>
        /// 检查文件有效性
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckFile(string Path)
        {
            // Returns true when the file already exists or could be created. Creation failures
            // such as a missing parent directory, a bad path or a lack of access become false; the
            // parent directory is not created here.
            if (!File.Exists(Path))
            //如果不存在就新建文件
            {
                try
                {
                    FileStream writer = File.Create(Path);
                    // File.Create leaves the file open, so it is closed at once; otherwise the
                    // later FileStream opened in append mode on the same path would fail because
                    // the file is in use.
                    writer.Close();
                    writer.Dispose();
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查目录有效性
        /// </summary>
        /// <param name="DectoryName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckDectoryExists(string DectoryName)
        {
            // CreateDirectory also creates missing parent directories; any exception is turned
            // into false.
            if (System.IO.Directory.Exists(DectoryName))
                return true;
            try
            {
                System.IO.Directory.CreateDirectory(DectoryName);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据时间（）删除载定时间的日志(具体可参考Directory.GetLastWriteTime(文件名)。
        /// // "2/14/2010 4:10:53 PM";
        /// 删除LastIime之前的日志。
        /// </summary>
		/// <param name="LastIime"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteAppLogFile(DateTime LastIime)
        {
            try
            {
                string AppLogFilepath;

                //检测目录有效性
                if (System.IO.Directory.Exists(System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), "AppLog")))
                {
                    //执行清理
                    string[] strArr;
                    // Only files directly inside AppLog are listed, not subfolders.
                    strArr = System.IO.Directory.GetFiles(System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), "AppLog"));
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        AppLogFilepath = strArr[i];
                        // The extension is compared case-insensitively, so files ending in .TXT
                        // are cleaned up as well.
                        if (System.IO.Path.GetExtension(AppLogFilepath).ToLower() == ".txt")
                        {
                            DateTime tt = System.IO.File.GetLastWriteTime(AppLogFilepath);
                            // A log is deleted only when its last write time is strictly earlier
                            // than LastIime: with LastIime at 10:00, a file last written at 09:59
                            // gives Compare > 0 and is deleted, while one written at exactly 10:00
                            // gives 0 and is kept.
                            if (System.DateTime.Compare(LastIime, tt) > 0)
                            {
                                File.Delete(AppLogFilepath);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is written to the log itself, and WirteLog swallows its own failures,
                // so this method never throws.
                AppLog.WirteLog("删除日志文件出错：" + ex.Message);
            }
        }


        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WirteLog(string msg)
        {
            try
            {
                // The AppLog folder is created on demand; if that fails the message is dropped
                // silently.
                if (!CheckDectoryExists(System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), "AppLog")))
                {
                    return;
                }

                // The file name is year, 年, month, 月, day, 日 with no zero padding, so one file
                // collects a whole day's messages.
                string filepath = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day + "日" + ".txt";
                filepath = System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), "AppLog\\" + filepath);

                if (!CheckFile(filepath))
                {
                    return;
                }

                // Append mode places the stream at the end, so ou.Length is the file's current
                // size, which the size loop below checks.
                FileStream ou = new FileStream(filepath, FileMode.Append);
                if (File.Exists(filepath))
                {
                    // Counter for overflow files. When the day's file exceeds 2,000,000 bytes, the
                    // loop tries day-name plus 0, 1, 2 and so on. Example: the base file is 2.1 MB
                    // and the ...0.txt file is 2.5 MB, while ...1.txt does not exist; the loop
                    // closes the base file, opens ...0.txt, finds it too large, then creates
                    // ...1.txt and writes there.
                    int FileName = 0;

                    //WHILE判断文件大小
                    while (ou.Length > 2000000)
                    {
                        ou.Close();
                        filepath = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day + "日" + FileName.ToString() + ".txt";
                        filepath = System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), "AppLog\\" + filepath);
                        // An existing numbered file is reopened and its size rechecked by the
                        // while condition; if it is under the limit, the loop stops and that file
                        // receives the line.
                        if (File.Exists(filepath))
                        {
                            FileName++;
                            if (!CheckFile(filepath))
                            {
                                return;
                            }
                            ou = new FileStream(filepath, FileMode.Append);
                        }
                        else
                        {
                            if (!CheckFile(filepath))
                            {
                                return;
                            }
                            ou = new FileStream(filepath, FileMode.Append);
                            // A file created here is empty, so the loop ends without checking its
                            // size again.
                            break;
                        }
                    }
                }

                // This writer uses StreamWriter's default UTF-8 encoding, unlike the gb2312
                // writers in the overloads that take a file path, so the two kinds of log files
                // differ in encoding.
                StreamWriter StreamWriter = new StreamWriter(ou);
                // Each line is prefixed with a 24-hour timestamp followed by a full-width colon.
                msg = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：" + msg;
                StreamWriter.WriteLine(msg);
                // Closing the writer flushes it and also closes ou; the Close and Dispose calls
                // that follow have nothing left to release.
                StreamWriter.Close();
                ou.Close();
                StreamWriter.Dispose();
                ou.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ex"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WirteLog(string msg, Exception ex)
        {
            try
            {
                if (!CheckDectoryExists(System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), "AppLog")))
                {
                    return;
                }

                // Starts from the same per-day file name and the same AppLog folder as
                // WirteLog(string).
                string filepath = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月" + DateTime.Now.Day + "日" + ".txt";
                filepath = System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), "AppLog\\" + filepath);

                if (!CheckFile(filepath))
                {
                    return;
                }

                FileStream ou = new FileStream(filepath, FileMode.Append);
                if (File.Exists(filepath))
                {
                    int FileName = 0;

                    //WHILE判断文件大小
                    while (ou.Length > 2000000)
                    {
                        ou.Close();
                        filepath += FileName.ToString() + ".txt";
                        if (File.Exists(filepath))
                        {
                            FileName++;
                            if (!CheckFile(filepath))
                            {
                                return;
                            }
                            ou = new FileStream(filepath, FileMode.Append);
                        }
                        else
                        {
                            if (!CheckFile(filepath))
                            {
                                return;
                            }
                            ou = new FileStream(filepath, FileMode.Append);
                            break;
                        }
                    }
                }

                StreamWriter StreamWriter = new StreamWriter(ou);

                // Only ex.Message is written, after a colon; a null ex throws inside the try, and
                // the catch below drops the message silently.
                msg = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：" + msg + ":" + ex.Message;

                StreamWriter.WriteLine(msg);
                StreamWriter.Close();
                ou.Close();
                StreamWriter.Dispose();
                ou.Dispose();
            }
            catch
            {
            }


        }
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="logFilePath"></param>
        /// <param name="msg"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void  WirteLog(string logFilePath, string msg)
        {
            try
            {
                // Path.Combine returns logFilePath unchanged when it is rooted, so an absolute
                // path bypasses the run directory. No directory is created here, so a missing
                // folder makes CheckFile fail and the message is dropped.
                if (!CheckFile(System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), logFilePath)))
                {
                    return;
                }

                FileStream ou = new FileStream(System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), logFilePath), FileMode.Append);
                // Text is encoded in the gb2312 code page rather than with the writer's default
                // encoding.
                StreamWriter StreamWriter = new StreamWriter(ou, System.Text.Encoding.GetEncoding("gb2312"));

                msg = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：" + msg;

                StreamWriter.WriteLine(msg);
                StreamWriter.Close();
                ou.Close();
                StreamWriter.Dispose();
                ou.Dispose();
            }
            catch
            {
            }
        }


        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="TextStr"></param>
        /// <param name="valuestr"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WirteTimeLog(string TextStr, string valuestr)
        {
            try
            {
                // A fixed file in the run directory, with no daily name and no size rollover, so
                // it keeps growing across runs.
                string logFilePath = "CheckTime.txt";

                if (!CheckFile(System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), logFilePath)))
                {
                    return;
                }

                FileStream ou = new FileStream(System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), logFilePath), FileMode.Append);
                StreamWriter StreamWriter = new StreamWriter(ou, System.Text.Encoding.GetEncoding("gb2312"));

                // Produces lines of the form timestamp, full-width colon, TextStr, then valuestr
                // inside (时间为:...).
                string Msg = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：" + TextStr + "(时间为:" + valuestr + ")";

                StreamWriter.WriteLine(Msg);
                StreamWriter.Close();
                ou.Close();
                StreamWriter.Dispose();
                ou.Dispose();
            }
            catch
            {
            }
        }
    }
    #endregion
}


namespace LorlaLio.PTApi
{
    #region 消息基础窗口类

    /// <summary>
    /// 简单窗口类，消息转播对象
    /// </summary>
    
    public class BasicForm : System.Windows.Forms.Form
    {
        #region 库
        
        /// <summary>
        /// Called after each cross-process message to bring the target's main window forward.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hwnd);//置顶窗口

        /// <summary>
        /// The ANSI character set matches the struct's LPStr field, so lpData travels as a
        /// null-terminated ANSI string that the receiving DefWndProc can read back.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, ref COPYDATASTRUCT lParam);//该函数将指定的消息发送到一个或多个窗口

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        #endregion
        #region 基本事件,委托以及参数

        /// <summary>
        /// 用来中转消息到其它窗体
        /// </summary>
        /// <param name="LocalForm"></param>
        /// <param name="MsgID"></param>
        /// <param name="MsgInfo"></param>
        /// 

        //SendInformationEventHandler 事件名称：添加注册事件类型
        public delegate void InformationTransmission(BasicForm LocalForm, string MsgID, object MsgInfo);
        /// <summary>
        /// Public event with the same signature as AcceptInformationFunction; subscribers attach
        /// handlers here.
        /// </summary>
        public event InformationTransmission SendInformationEventHandler;
        #endregion
        #region 构造

        /// <summary>
        /// 初始化窗口类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicForm()
        {
            // Both constructors run the same setup; the args array is not read.
            DontTest();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicForm(string[] args)
        {
            DontTest();
        }
        #endregion

        #region 自定义消息监听与发送事件

        /// <summary>
        /// 自定义消息监听与发送事件
        /// </summary>
        /// <param name="SendForm"></param>
        /// <param name="MsgID"></param>
        /// <param name="MsgInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AcceptInformationFunction(BasicForm SendForm, string MsgID, object MsgInfo)
        {
        }

        /// <summary>
        /// 发送一次消息
        /// </summary>
        /// <param name="MsgID"></param>
        /// <param name="MsgInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendInformationFunction(string MsgID, object MsgInfo)
        {
            // Open forms are copied into a list first, so a receiver that opens or closes forms
            // inside AcceptInformationFunction does not change Application.OpenForms during
            // enumeration, which would throw InvalidOperationException.
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                forms.Add(f);
            }
            //检测所有窗体 向它们发送消息
            foreach (Form QyForm in forms)
            {
               
                if (QyForm != null)
                {
                    BasicForm FormT = QyForm as BasicForm;
                    if (FormT != null)
                    {
                        //检查句柄
                        if (!FormT.Handle.Equals(this.Handle))
                        {
                            // The sender is skipped by comparing window handles; reading Handle
                            // creates a form's handle if it does not exist yet.
                            FormT.AcceptInformationFunction(this, MsgID, MsgInfo);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Cross-process messages are flattened into one "MsgID:MsgInfo" string. The receiver
        /// splits at the first colon, so MsgID must not contain a colon, while MsgInfo may.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendInformationFunction(string ProcessName, string MsgID, string MsgInfo)
        {
            //找到指定的进程名 发送消息
            SendProcessMessage(ProcessName, MsgID + ":" + MsgInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendInformationFunction(List<string> ProcessNameList, string MsgID, string MsgInfo)
        {
            //找到指定的进程名 发送消息
            foreach (string ProcessName in ProcessNameList)
            {
                SendProcessMessage(ProcessName, MsgID + ":" + MsgInfo);
            }
        }
        /// <summary>
        /// Delivers to this process's BasicForms first, then to every other process when
        /// IsAllProcess is true. MsgInfo is joined to the ID by string concatenation, so a
        /// non-string object reaches other processes as its ToString() text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendInformationFunction(string MsgID, object MsgInfo, bool IsAllProcess)
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                forms.Add(f);
            }
            //检测所有窗体 向它们发送消息
            foreach (Form QyForm in forms)
            {
                if (QyForm != null)
                {
                    BasicForm FormT = QyForm as BasicForm;
                    if (FormT != null)
                    {
                        //检查句柄
                        if (!FormT.Handle.Equals(this.Handle))
                        {
                            FormT.AcceptInformationFunction(this, MsgID, MsgInfo);
                        }
                    }
                }

            }
            //如果发送全部进行则继续向所有进行发送消息。
            if (IsAllProcess == true)
            {
                SendProcessMessage(MsgID + ":" + MsgInfo);
            }
        }


        /// <summary>
        /// Every process with a matching name gets the message, including this one if its name
        /// matches. GetProcessesByName takes the name without the .exe extension. Returns the last
        /// process visited, or null when none match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Process SendProcessMessage(string ProgName, string Message)
        {
            //返回值
            Process m_Proess = null;

            //发送文本的AnsiString字符
            string m_MsgStr = Message;

            //本地进程数
            Process[] Process_s = Process.GetProcessesByName(ProgName);
            foreach (Process MProcess in Process_s)
            {
                IntPtr nPtr = MProcess.MainWindowHandle;
                m_Proess = MProcess;

                //转换成字符数组
                byte[] sarr = System.Text.Encoding.Default.GetBytes(m_MsgStr);
                int len = sarr.Length;

                //传送数据对象
                COPYDATASTRUCT cpd;

                // dwData is always 100; the receiving DefWndProc never reads it.
                cpd.dwData = (IntPtr)100; // login
                cpd.cbData = len + 1; //文本型要在后面补一位0  
                cpd.lpData = m_MsgStr;
                // 74 is WM_COPYDATA, the case handled in DefWndProc. SendMessage waits until the
                // target window has processed the message before the next call runs.
                SendMessage(nPtr.ToInt32(), 74, 0, ref cpd);
                SendMessage(nPtr, 274, 61488, 0);
                SetForegroundWindow(nPtr);//激发消息

            }
            return m_Proess;
        }

        /// <summary>
        /// Broadcast form used by the IsAllProcess overload: it walks every process regardless of
        /// name and returns the last one visited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Process SendProcessMessage(string m_MsgStr)
        {
            //返回值
            Process m_Proess = null;

            //本地进程数
            Process[] Process_s = Process.GetProcesses();
            // The current process is skipped because its own forms were already reached directly
            // by the caller, which avoids delivering twice.
            int curProcessId = Process.GetCurrentProcess().Id;
            // Every other process is visited here, including those whose MainWindowHandle is zero.
            foreach (Process MProcess in Process_s)
            {
                if (MProcess.Id == curProcessId)
                    continue;
                IntPtr nPtr = MProcess.MainWindowHandle;
                m_Proess = MProcess;

                //转换成字符数组
                byte[] sarr = System.Text.Encoding.Default.GetBytes(m_MsgStr);
                int len = sarr.Length;

                //传送数据对象
                COPYDATASTRUCT cpd;

                cpd.dwData = (IntPtr)100; // login
                cpd.cbData = len + 1; //文本型要在后面补一位0  
                cpd.lpData = m_MsgStr;
                SendMessage(nPtr.ToInt32(), 74, 0, ref cpd);
                SendMessage(nPtr, 274, 61488, 0);
                SetForegroundWindow(nPtr);//激发消息

            }
            return m_Proess;
        }
        #endregion


        
        #region 基本库

        //WndProc(Windows窗体)：用于处理传递到窗体的每条消息。只要窗体收到消息，WinForms 运行时就调用窗体的 WndProc。
        //DefWndProc(框架消息)：对发送到的一条的消息进行处理机制。流程：WndPorc--框架（DefWndProc）。
        //WindowProc(mfc或SDK的消息(非Windows窗体)处理)：获取或设置传递到窗口过程的一条消息

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DefWndProc(ref Message m)
        {
            //提示：此方法只处理自定义消息

            String t = "";
            // Only WM_COPYDATA is handled here; every other message goes to the base
            // implementation unchanged.
            switch (m.Msg)
            {
                #region 具体消息处理
                case 74: //WM_COPYDATA
                    // GetLParam marshals the sender's structure into this process, turning the
                    // ANSI lpData back into a managed string.
                    COPYDATASTRUCT cpd = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    t = cpd.lpData;
                    if (!string.IsNullOrEmpty(t.Trim()))
                    {
                        // Text without a colon is ignored, because it has no ID to split off.
                        if (t.Contains(":"))
                        {

                            // The split is at the first colon: "Refresh:a:b" gives the ID
                            // "Refresh" and the info "a:b".
                            string MyMessageID = t.Substring(0, t.IndexOf(":"));
                            string MyMessageInfo = t.Substring(t.IndexOf(":")+1);
                            // The two-argument overload relays to the other BasicForms in this
                            // process only, so a received message is never sent back out to other
                            // processes. This form then handles it itself, so one copy reaching
                            // any window reaches every BasicForm here.
                            SendInformationFunction(MyMessageID, MyMessageInfo);
                            AcceptInformationFunction(this, MyMessageID, MyMessageInfo);
                        }
                    }
                    break;
                #endregion

                #region 基础默认处理
                default:
                    //转由基础窗体类实现
                    base.DefWndProc(ref m);
                    break;
                #endregion
            }
        }


        /// <summary>
        /// Sequential layout must match the Win32 COPYDATASTRUCT: a pointer-sized dwData, a 32-bit
        /// byte count, then a pointer, here marshalled as an ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct COPYDATASTRUCT
        {
            public IntPtr dwData;       //自定义变量类型
            public int cbData;          //信息长度
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;       //传送的信息
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // Exceptions from any message handling, including base.WndProc, are swallowed here, so
            // they never reach the message loop.
            try
            {
                switch (m.Msg)
                {

                    // Message 17 is answered directly with a result of 1 and never reaches
                    // base.WndProc.
                    case 17:  //WM_QUERYENDSESSION 消息 17
                        //关机。禁止关机消息
                        m.Result = (IntPtr)1;
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        //销毁对象 重写的销毁方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Releases the container that DontTest creates, then lets the Form base release the
            // window.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初始化窗体 生成的方法。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DontTest()
        {
            // Creates the container that Dispose(bool) releases; after either constructor it is
            // never null.
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "BasicForm";
        }
        #endregion
    }
    #endregion

}

namespace LorlaLio.PTApi
{
    #region 重要类--强制关闭自己进程函数KillProcess

    /// <summary>
    /// 强制关闭自己进程函数，定义：KillProcess
    /// </summary>
    public class KillProcess
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KillProcess() { }
        /// <summary>
        /// 强制关闭进程函数
        /// </summary>
        /// <param name="ParentOwner"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void KillProcessMethed(IWin32Window ParentOwner)
        {
            Process ChildProcess = new Process();
            try
            {
                Process[] Processes = Process.GetProcesses();
                string CurUserName = Environment.UserDomainName + "\\" + Environment.UserName;
                foreach (Process thisPro in Processes)
                {
                    // Runs one WMI query per process; a process whose owner cannot be read yields
                    // "NO OWNER" and never matches.
                    string p = this.GetProcessOwner(thisPro.Id);
                    if (CurUserName == p)
                    {
                        if (ParentOwner.Handle.Equals(thisPro.MainWindowHandle))
                        {
                            thisPro.Kill();
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                // Any failure, including access denied from WMI or Kill, is rethrown wrapped with
                // an empty message and the original exception as InnerException.
                throw new Exception("", Error);
            }
        }


        //   使用WMI得到用户进程数据

        /// <summary>
        /// 通过WMI获取进程所有者（域\用户名）
        /// </summary>
        /// <param name="processId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetProcessOwner(int processId)
        {
            // processId is an int, so the WQL text always contains a plain number.
            string query = "Select * From Win32_Process Where ProcessID = " + processId;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            ManagementObjectCollection processList = searcher.Get();

            foreach (ManagementObject obj in processList)
            {
                string[] argList = new string[] { string.Empty, string.Empty };
                // GetOwner writes the user name into argList[0] and the domain into argList[1]; a
                // return value of 0 means the lookup succeeded.
                int returnVal = Convert.ToInt32(obj.InvokeMethod("GetOwner", argList));
                if (returnVal == 0)
                {
                    // return DOMAIN\user
                    string owner = argList[1] + "\\" + argList[0];
                    return owner;
                }
            }

            // Returned when no process matches the id, for example because it has exited, or when
            // GetOwner fails.
            return "NO OWNER";
        }
        #endregion
    }

}
