namespace DemoEditor
{
    partial class Form1
    {
    }
}
