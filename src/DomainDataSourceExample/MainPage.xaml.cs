/*
 * Discards any pending edits in the customer data source whenever its view is about to move to a
 * different current item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace DomainDataSourceExample
{
    public partial class MainPage : UserControl
    {

        public MainPage()
        {
            InitializeComponent();
            customersDDS.DataView.CurrentChanging += DataView_CurrentChanging;
        }

        void DataView_CurrentChanging(object sender, System.ComponentModel.CurrentChangingEventArgs e)
        {
            // RejectChanges runs only when there are unsaved edits, so edits are lost rather than
            // carried over.
            if (customersDDS.HasChanges)
            {
                customersDDS.RejectChanges();
            }
        }
    }
}
