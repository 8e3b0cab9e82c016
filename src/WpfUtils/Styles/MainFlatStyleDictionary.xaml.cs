/*
 * Code-behind for a markup-defined class; its empty constructor adds no behavior.
 */
namespace WpfUtils.Styles
{
    using System.Windows;

    public partial class MainFlatStyleDictionary
    {
        public MainFlatStyleDictionary()
        {
        }
    } 
} 
