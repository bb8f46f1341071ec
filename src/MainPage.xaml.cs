/*
 * Lets the user tick department check boxes and build one tab per ticked box, each holding a grid
 * bound to a new instance of that department's collection. The select-all box checks or clears
 * every box in the panel. The create button first removes all tabs, so repeated clicks replace
 * earlier tabs rather than adding to them; the remove button only clears them. The handlers cast
 * each child of CheckBoxesPanel to CheckBox, so any other kind of child throws.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void SelectAll_Checked(object sender, RoutedEventArgs e)
        {
            SelectAllCheckBoxes();
        }

        private void SelectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            DeselectAllCheckBoxes();
        }

        private void Create_Clicked(object sender, RoutedEventArgs e)
        {
            RemoveAllTabs();
            CreateTabs();
        }

        private void RemoveTabs_Clicked(object sender, RoutedEventArgs e)
        {
            RemoveAllTabs();
        }

        private void CreateTabs()
        {
            foreach (var uiElement in CheckBoxesPanel.Children)
            {
                var checkBox = (CheckBox)uiElement;

                // IsChecked is a nullable bool, so comparing with true skips both unchecked and
                // indeterminate boxes.
                if (checkBox.IsChecked == true)
                {
                    var tabItem = new RadTabItem();
                    string departmentName = checkBox.Content.ToString();
                    tabItem.Header = departmentName;
                    // The box's Content text picks the department; a label matching none of the
                    // cases still gets a tab headed by that text, but with no content.
                    switch (departmentName)
                    {
                        case "Azure Department":
                            CreateGridView(tabItem, new AzureDepartment());
                            break;
                        case "Silverlight Department":
                            CreateGridView(tabItem, new SilverlightDepartment());
                            break;
                        case "WPF Department":
                            CreateGridView(tabItem, new WpfDepartment());
                            break;
                    }
                    tabControl1.Items.Add(tabItem);
                }
            }
        }

        /// <summary>
        /// Each call builds a separate grid, so no two tabs share a grid or a collection.
        /// </summary>
        private void CreateGridView(RadTabItem tabItem, ObservableCollection<Person> collection)
        {
            var gridView = new RadGridView();
            gridView.ItemsSource = collection;
            tabItem.Content = gridView;
        }

        private void RemoveAllTabs()
        {
            // Walks from the end so RemoveAt does not shift the indexes still to be visited.
            for (int i = tabControl1.Items.Count - 1; i >= 0; i--)
            {
                tabControl1.Items.RemoveAt(i);
            }
        }

        private void SelectAllCheckBoxes()
        {
            foreach (var uiElement in CheckBoxesPanel.Children)
            {
                var checkBox = (CheckBox)uiElement;
                checkBox.IsChecked = true;
            }
        }

        private void DeselectAllCheckBoxes()
        {
            foreach (var uiElement in CheckBoxesPanel.Children)
            {
                var checkBox = (CheckBox)uiElement;
                checkBox.IsChecked = false;
            }
        }
    }
}
