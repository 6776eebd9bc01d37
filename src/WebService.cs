/*
 * SOAP client for the update service with two calls, one for the latest version string and one for
 * the help page html. The address is read from settings in the constructor, so a changed
 * WebServiceUrl affects only instances made afterwards.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

using PdfSigner4SJ.Properties;

namespace PdfSigner4SJ
{
    /// <summary>
    /// 更新服务的 SOAP 客户端代理，地址取自设置 WebServiceUrl
    /// </summary>
    [WebServiceBinding(Name = "WebServiceSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class WebService : SoapHttpClientProtocol
    {
        public WebService()
        {
            this.Url = Settings.Default.WebServiceUrl;
        }

        /// <summary>最新版本号</summary>
        [SoapDocumentMethod("http://tempuri.org/GetVersion", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetVersion()
        {
            // Invoke returns the response values as an array, and the first is the method's string
            // result; a server that cannot be reached makes the call throw.
            return (string)this.Invoke("GetVersion", new object[0])[0];
        }

        /// <summary>帮助页面的 html</summary>
        [SoapDocumentMethod("http://tempuri.org/GetHelpFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetHelpFile()
        {
            return (string)this.Invoke("GetHelpFile", new object[0])[0];
        }
    }
}
