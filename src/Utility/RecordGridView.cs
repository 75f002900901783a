using System.Web.UI.WebControls;

namespace Utility
{
    /// <summary>
    /// The admin lists' GridView. Their Delete buttons carry the record's ID as CommandArgument, as the
    /// pages read it. .NET then raises RowDeleting for a grid bound in code; Mono's GridView.DeleteRow
    /// first looks up Rows[ID] and throws when the ID is past the rows shown. This raises RowDeleting
    /// as .NET does.
    /// </summary>
    public class RecordGridView : GridView
    {
        public override void DeleteRow(int rowIndex)
        {
            OnRowDeleting(new GridViewDeleteEventArgs(rowIndex));
        }
    }
}
