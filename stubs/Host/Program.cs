// Stands in for the web page that hosts the Silverlight plug-in, as text.
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

var app = new SilverlightApplication1.App();
app.Start();
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    if (app.Click(line))
    {
        Print();
    }
    else
    {
        Console.WriteLine($"No control has the label \"{line}\".");
    }
}
app.Close();

void Print()
{
    foreach (var element in Application.Walk(app.RootVisual))
    {
        Console.Write(element switch
        {
            CheckBox checkBox => $"[{(checkBox.IsChecked == true ? "x" : " ")}] {checkBox.Content}\n",
            Button button => $"({button.Content})\n",
            RadTabItem tabItem => $"Tab: {tabItem.Header}\n",
            RadGridView gridView => string.Concat(gridView.ItemsSource.Cast<object>().Select(row => "    " + string.Join(", ", row.GetType().GetProperties().Select(p => $"{p.Name}: {p.GetValue(row)}")) + "\n")),
            _ => "",
        });
    }
    Console.WriteLine();
}
