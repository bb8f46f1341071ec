/*
 * Defines a name-and-age record and an observable collection of them. Three subclasses each fill
 * the collection with three fixed entries in their constructors, and the main page binds a fresh
 * instance to each grid it creates.
 */
namespace SilverlightApplication1
{
    public class Person
    {
        public Person(string name, int age)
        {
            Name = name;
            Age = age;
        }

        public int Age { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Because this is an ObservableCollection, adding or removing people notifies any bound grid.
    /// </summary>
    public class Department : System.Collections.ObjectModel.ObservableCollection<Person>
    {
    }

    public class AzureDepartment : Department
    {
        public AzureDepartment()
        {
            Add(new Person("Ray", 35));
            Add(new Person("Joe", 50));
            Add(new Person("Nick", 22));
        }
    }

    public class WpfDepartment : Department
    {
        public WpfDepartment()
        {
            Add(new Person("Steven", 33));
            Add(new Person("Charlie", 27));
            Add(new Person("Adam", 39));
        }
    }

    public class SilverlightDepartment : Department
    {
        public SilverlightDepartment()
        {
            Add(new Person("John", 44));
            Add(new Person("Mike", 39));
            Add(new Person("Noah", 55));
        }
    }
}
