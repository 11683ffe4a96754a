/*
 * Carries a database failure together with the local time it was created, shows that time in
 * Message and keeps it across serialization. Every public constructor stamps DateTime.Now, and the
 * serialization pair writes and reads the time under one key.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ISurveyU.Data
{
    /// <summary>
    /// 数据库错误的异常类
    /// 当连接数据库和写数据库,以及执行存储过程失败时抛出此异常
    /// </summary>
    [Serializable]
    public sealed class DataBaseErrorException : Exception, ISerializable
    {
        private DateTime errorTime;
        public DateTime ErrorTime { get { return errorTime; } set { errorTime = value; } }

        /// <summary>
        /// Adds the time after the base text: "Connect failed" becomes "Connect failed
        /// ErrorOcurredAt", then the time with no space before it, then a line break.
        /// </summary>
        public override string Message
        {
            get
            {
                System.Text.StringBuilder message = new System.Text.StringBuilder(base.Message);
                message.AppendFormat("  ErrorOcurredAt{0}{1}", errorTime, Environment.NewLine);
                return message.ToString();
            }
        }

        /// <summary>
        /// 构造函数，
        /// </summary>
        public DataBaseErrorException ()
            : base ()
        {
            errorTime = DateTime.Now;
        }

        /// <summary>
        /// 指定错误信息的构造函数
        /// </summary>
        /// <param name="message"></param>
        public DataBaseErrorException (string message)
            : base (message)
        {
            errorTime = DateTime.Now;
        }

        /// <summary>
        /// 指定错误信息和可以导致该异常的所有异常的内部异常
        /// </summary>
        /// <param name="message">错误信息</param>
        /// <param name="innerException">可导致该异常的内部异常，所有异常的集合</param>
        public DataBaseErrorException (string message, Exception innerException)
            : base (message, innerException)
        {
            errorTime = DateTime.Now;
        }

        /// <summary>
        /// Runs on deserialization. The key "ErrorTime" must match the one GetObjectData writes, or
        /// GetDateTime throws.
        /// </summary>
        private DataBaseErrorException (SerializationInfo info, StreamingContext context)
            : base (info, context)
        {
            errorTime = info.GetDateTime ("ErrorTime");
        }

        /// <summary>
        /// 重载序列化函数，用以在序列化过程中添加错误发生的时间，方便调试
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            // The base data is written first so the base exception's own fields are kept beside
            // the time.
            base.GetObjectData (info, context);
            info.AddValue ("ErrorTime", errorTime);            
        }
    }
}
