using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client.ApplicationServices;

namespace DomainDataSourceExample
{
    public sealed class WebContext : WebContextBase
    {
        public WebContext() : base() { }

        public new static WebContext Current
        {
            get { return (WebContext)WebContextBase.Current; }
        }
    }
}
