// Stand-in for WCF RIA Services' WebContextBase: the context constructed last is Current.
namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    public class WebContextBase
    {
        private static WebContextBase current;

        public WebContextBase()
        {
            current = this;
        }

        public static WebContextBase Current
        {
            get
            {
                if (current == null)
                {
                    throw new InvalidOperationException("No WebContext has been constructed.");
                }
                return current;
            }
        }
    }
}
