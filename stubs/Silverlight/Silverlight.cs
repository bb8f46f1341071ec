// Stands in for the Silverlight runtime and Telerik's controls: only what the page and host use.
using System.Collections;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class UIElement
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();
        public Dispatcher Dispatcher { get; } = new();
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public void Start()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        public void Close()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        public bool Click(string label)
        {
            var control = Walk(RootVisual).OfType<ContentControl>().FirstOrDefault(c => Equals(c.Content, label));
            if (control is CheckBox checkBox)
            {
                Input(() => checkBox.IsChecked = checkBox.IsChecked != true);
            }
            else if (control is Button button)
            {
                Input(button.OnClick);
            }
            return control != null;
        }

        /// <summary>
        /// What was queued on the dispatcher runs after the input, not inside its handler.
        /// </summary>
        public void Input(Action input)
        {
            try
            {
                input();
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
            Deployment.Current.Dispatcher.Run();
        }

        public static IEnumerable<UIElement> Walk(object element)
        {
            var held = Holder(element)?.GetValue(element);
            return (held as IList ?? new[] { held }).OfType<UIElement>().SelectMany(Walk).Prepend(element as UIElement);
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Build(component, component, XElement.Load(Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])));
        }

        private static void Build(object component, object element, XElement xaml)
        {
            var type = element.GetType();
            foreach (var attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var name = attribute.Name.LocalName;
                if (name == "Name")
                {
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, element);
                }
                else if (type.GetEvent(name) is EventInfo eventInfo)
                {
                    eventInfo.AddEventHandler(element, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, attribute.Value));
                }
                else
                {
                    // The attribute text is set unconverted here, unlike Silverlight's XAML
                    // parser, which converts it to the property's type.
                    type.GetProperty(name)?.SetValue(element, attribute.Value);
                }
            }
            foreach (var child in xaml.Elements())
            {
                // The type is found here by its local name among the stub's own types, and the XML
                // namespace is ignored, unlike Silverlight, which maps each XAML namespace to its
                // assemblies.
                var childElement = Activator.CreateInstance(typeof(UIElement).Assembly.GetTypes().First(t => t.Name == child.Name.LocalName));
                Build(component, childElement, child);
                var holder = Holder(element);
                if (holder.GetValue(element) is IList list)
                {
                    list.Add(childElement);
                }
                else
                {
                    holder.SetValue(element, childElement);
                }
            }
        }

        private static PropertyInfo Holder(object element)
        {
            var type = element.GetType();
            return type.GetProperty("Children") ?? type.GetProperty("Items") ?? type.GetProperty("Content");
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new();

        /// <summary>
        /// This stub returns nothing, where Silverlight returns a DispatcherOperation. The action
        /// also waits until Run is called, instead of being run by the UI thread's own loop.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            queue.Enqueue(action);
        }

        public void Run()
        {
            while (queue.Count > 0)
            {
                queue.Dequeue()();
            }
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// No browser runs the script here; standard error stands in for its console.
        /// </summary>
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : UIElement
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class StackPanel : UIElement
    {
        public List<UIElement> Children { get; } = new();
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        public void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class CheckBox : ContentControl
    {
        private bool? isChecked = false;

        public event EventHandler<RoutedEventArgs> Checked;
        public event EventHandler<RoutedEventArgs> Unchecked;

        /// <summary>
        /// As in Silverlight, a new value set from code raises Checked or Unchecked too.
        /// </summary>
        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                if (value != isChecked)
                {
                    // Setting null raises no event in this stub, unlike Silverlight's
                    // ToggleButton, which raises Indeterminate.
                    isChecked = value;
                    (value == true ? Checked : value == false ? Unchecked : null)?.Invoke(this, new RoutedEventArgs());
                }
            }
        }
    }
}

namespace Telerik.Windows.Controls
{
    public class RadTabControl : UIElement
    {
        public List<object> Items { get; } = new();
    }

    public class RadTabItem : ContentControl
    {
        public object Header { get; set; }
    }

    public class RadGridView : UIElement
    {
        public IEnumerable ItemsSource { get; set; }
    }
}
