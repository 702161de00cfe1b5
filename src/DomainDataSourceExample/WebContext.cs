/*
 * Exposes the shared base-class Current instance, cast to this WebContext type.
 */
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
