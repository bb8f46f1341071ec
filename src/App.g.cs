// Written by hand in place of what Silverlight's build generates from App.xaml.
namespace SilverlightApplication1
{
    public partial class App
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightApplication1;component/App.xaml", System.UriKind.Relative));
        }
    }
}
