/*
 * Keeps a page position, counted from 1, and shows it on a label with previous and next buttons;
 * assigning CurrentPageNo refreshes them, and NextPage and PreviousPage step it without passing 1
 * or TotalPages.
 */
using Telerik.WinControls.UI;
namespace RenreLin.Admin
{
    public class PagingHelper
    {
        private int currentPageNo;

        public RadLabel PageInfo { get; set; }
        public RadButton PreviousButton { get; set; }
        public RadButton NextButton { get; set; }
        public int CurrentPageNo
        {
            get
            {
                return currentPageNo;

            }
            set
            {
                // Set TotalPages and all three controls before this setter runs, since it reads
                // them; changing TotalPages afterwards leaves the label and buttons stale.
                currentPageNo = value; PageInfo.Text = $"{CurrentPageNo} of {TotalPages}";
                PreviousButton.Enabled = !(currentPageNo == 1);
                NextButton.Enabled = !(currentPageNo == TotalPages);
            }

        }
        public int TotalPages { get; set; }
        public void NextPage()
        {
            if (CurrentPageNo == TotalPages)
                return;
            CurrentPageNo++;
        }
        public void PreviousPage()
        {
            if (CurrentPageNo == 1)
                return;
            CurrentPageNo--;
        }
    }
}
