namespace WpfUtils.Windows.BaseViews
{
    using System.Windows.Controls;

    // Пользовательское представление, которое размещают диалоговые окна
    public class BaseView : UserControl
    {
    } // class
}
