namespace PdfSigner4SJ.Properties
{
    /// <summary>
    /// 应用程序设置，值在 App.config 中
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>更新服务地址</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://update.example/WebService.asmx")]
        public string WebServiceUrl
        {
            get { return ((string)(this["WebServiceUrl"])); }
        }

        /// <summary>联网检测地址</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://timestamp.example/Timestamp/checkHealth")]
        public string CheckHealthUrl
        {
            get { return ((string)(this["CheckHealthUrl"])); }
        }

        /// <summary>反馈邮件服务器</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("update.example")]
        public string MailHost
        {
            get { return ((string)(this["MailHost"])); }
        }

        /// <summary>反馈邮件账号，值只在 App.config 中</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string MailUser
        {
            get { return ((string)(this["MailUser"])); }
        }

        /// <summary>反馈邮件密码，值只在 App.config 中</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string MailPassword
        {
            get { return ((string)(this["MailPassword"])); }
        }
    }
}
