using System.Web.UI;

/// <summary>
/// The print header control that the HR pages place on their report popups.
/// </summary>
public partial class PrintMaster : UserControl
{
}
