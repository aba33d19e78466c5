namespace DemoEditor
{
    /// <summary>
    /// Element type of MyMainContainer's MultiUseFunctionList (shared curves). Nothing uses it
    /// yet: parameters share values through Parameter.ReferencedParam.
    /// </summary>
    public class MultiUseFunction
    {
        public MultiUseFunction()
        {
        }
    }
}
