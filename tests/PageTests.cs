/*
 * Each test drives the App through the stub's Start, Click and Input, then reads the page through
 * the MainPage fields that LoadComponent fills by name. The tests check the labels shown at start,
 * ticking all departments, the tabs that Create builds from ticked departments, and the error text
 * that reaches standard error.
 */
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication1;
using Telerik.Windows.Controls;
using Xunit;

/// <summary>
/// Each test starts the App as the host does and clicks controls by label.
/// </summary>
public class PageTests
{
    /// <summary>
    /// xUnit makes a new instance of the class for each test, so every test starts its own App with
    /// nothing ticked.
    /// </summary>
    private readonly App app = new App();

    public PageTests()
    {
        app.Start();
    }

    /// <summary>
    /// The App's startup has to set RootVisual to a MainPage, or this cast throws.
    /// </summary>
    private MainPage Page => (MainPage)app.RootVisual;

    private IEnumerable<RadTabItem> Tabs => Page.tabControl1.Items.Cast<RadTabItem>();

    [Fact]
    public void StartShowsTheView()
    {
        // Walk yields each element before its contents, so the expected labels follow the page's
        // layout order from top to bottom.
        var labels = Application.Walk(Page).OfType<ContentControl>().Select(c => c.Content).OfType<string>();
        Assert.Equal(new[] { "Select All", "Azure Department", "Silverlight Department", "WPF Department", "Create", "Remove Tabs" }, labels);
        Assert.Empty(Tabs);
    }

    [Fact]
    public void SelectAllTicksAndUnticksEveryDepartment()
    {
        var boxes = Page.CheckBoxesPanel.Children.Cast<CheckBox>();
        app.Click("Select All");
        Assert.All(boxes, b => Assert.True(b.IsChecked));
        app.Click("Select All");
        Assert.All(boxes, b => Assert.False(b.IsChecked));
    }

    [Fact]
    public void CreateRebuildsATabOfPeopleForEachTickedDepartment()
    {
        app.Click("Select All");
        app.Click("Create");
        // Each tab holds a grid of Person rows, with name and age joined as in "Ray35".
        var people = Tabs.Select(t => t.Header + ": " + string.Join(" ", ((RadGridView)t.Content).ItemsSource.Cast<Person>().Select(p => p.Name + p.Age)));
        Assert.Equal(new[] { "Azure Department: Ray35 Joe50 Nick22", "Silverlight Department: John44 Mike39 Noah55", "WPF Department: Steven33 Charlie27 Adam39" }, people);
        app.Click("Azure Department");
        // After Azure is unticked, Create leaves only two tabs, so tabs are rebuilt rather than
        // added to.
        app.Click("Create");
        Assert.Equal(new[] { "Silverlight Department", "WPF Department" }, Tabs.Select(t => t.Header));
        // Every box is ticked here, so Select All unticks them all and Create leaves no tab.
        app.Click("Select All");
        app.Click("Create");
        Assert.Empty(Tabs);
    }

    [Fact]
    public void RemoveTabsLeavesNoTab()
    {
        app.Click("Select All");
        app.Click("Create");
        app.Click("Remove Tabs");
        Assert.Empty(Tabs);
    }

    [Fact]
    public void AnErrorEscapingAHandlerIsReportedToThePageAsOneStringLiteral()
    {
        var page = new StringWriter();
        Console.SetError(page);
        // A Button among the department boxes makes Create fail with a cast error, and the test
        // expects that error to appear on standard error.
        Page.CheckBoxesPanel.Children.Add(new Button());
        app.Click("Create");
        Assert.Contains("Application Unable to cast", page.ToString());
        page.GetStringBuilder().Clear();
        // In the expected text the backslash is doubled, the double quote becomes a single quote,
        // and both CRLF and LF become a literal \n, so the script stays on one line.
        app.Input(() => throw new Exception("a\\b\"c\r\nd\ne"));
        var script = page.ToString().TrimEnd();
        Assert.StartsWith(@"throw new Error(""Unhandled Error in Silverlight Application a\\b'c\nd\ne", script);
        Assert.DoesNotContain('\n', script);
    }
}
