/*
 * Pairs a parameter's internal name with the name shown to users; both are settable strings kept
 * as given, with no checks.
 */
namespace VDS.LogComponent {
public class Parameter
{
    public Parameter(string name, string showName)
    {
        Name = name;
        ShowName = showName;
    }

    private string m_Name;

    public string Name
    {
        get { return m_Name; }
        set { m_Name = value; }
    }

    private string m_ShowName;

    public string ShowName
    {
        get { return m_ShowName; }
        set { m_ShowName = value; }
    }
}
}
