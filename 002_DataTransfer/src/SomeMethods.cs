/*
 * Holds static members shared across the program: an error logger, the install directory, relative
 * image paths, the configuration file path and a few mutable values. Every member is static, so a
 * value assigned to a field here is seen by all callers until it is reassigned.
 */
using System;
using System.Text;
using System.Windows;
using System.IO;
using System.Windows.Media;

namespace DataTransfer.src
{
    public class SomeMethods    //些类主要用来写一些其他类中可能经常用的变量、方法，调用时直接用类的静态方法（如：SomeMethods.WriiteErrorLog()）。
    {
        //说明：静态方法可直接通过类调用静态方法

        #region  =====意外提示框动作错误日志
        public static void WriiteErrorLog(string eroFunction)       //传一个参数进来，为函数名，因为在Main中，这个参数用来记录最后一次调的函数
        {
            // Appends one timestamped line per call to a fixed file, creating the file if absent;
            // the folder is not created here, so if it is missing the constructor throws and
            // nothing is logged.
            using (StreamWriter fs = new StreamWriter(@"C:\ProgramData\RENTANIXLog\TelemetryError.txt", true, System.Text.Encoding.Default))
            {
                fs.WriteLine(DateTime.Now.ToString() + ":调用  " + eroFunction + "  时出错。");
                fs.Close();
            }
        }
        #endregion

        #region  ===文件所在目录====
        /// <summary>
        /// Must stay above RadioInfoXmlPath, because static initializers run in declaration order
        /// and that path is built from this value.
        /// </summary>
        public static string SetupPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        #endregion

        #region  ===图片路径====
        /*
         * 以后要是有改变的话，就直接在这里改啦，比较省事
         */
        //标题
        public static string DisconnectionImage = "ImageSource\\title\\bg_dis.png";
        public static string ConnectionImage = "ImageSource\\title\\bg_con.png";
        //日志成功与失败
        public static string Result_SuccessImage = "ImageSource\\log\\success.png";
        public static string Result_FailImage_nor = "ImageSource\\log\\fail_nor.png";
        public static string Result_FailImage_over = "ImageSource\\log\\fail_over.png";
        public static string Result_FailImage_press = "ImageSource\\log\\fail_press.png";
        //RadioInfo.xml 配置文件路径
        public static string RadioInfoXmlPath = SetupPath + "RadioInfoConfiguration.xml";


        //日志种类
        public static string Type_Send = "ImageSource\\log\\send.png";
        public static string Type_Receive = "ImageSource\\log\\receive.png";

        //正在发送大文件
        public static string Result_SendImage_nor = "ImageSource\\log\\Sending_Nor.png";
        public static string Reslut_SendImage_over = "ImageSource\\log\\ContinueSend_over.png";
        public static string Reslut_SendImage_press = "ImageSource\\log\\Sending_Press.png";

        //XML 配置文件 W
        public static string FloderPath = null;
        /// <summary>
        /// These start as null and nothing in this class assigns them; their names match the
        /// attributes XMLControl.AddXml stores.
        /// </summary>
        public static string TargetID = null;
        public static string SaveLogPath = null;

        //初始化数据传输的页面文本类型
        public static string Label_Conetent = null;

        public static bool Result = false;
        #endregion
    }
}
