// Written by hand in place of what Silverlight's build generates from MainPage.xaml.
namespace SilverlightApplication1
{
    public partial class MainPage
    {
        internal System.Windows.Controls.StackPanel CheckBoxesPanel;
        internal Telerik.Windows.Controls.RadTabControl tabControl1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/SilverlightApplication1;component/MainPage.xaml", System.UriKind.Relative));
        }
    }
}
