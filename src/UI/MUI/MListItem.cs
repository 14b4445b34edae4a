/*
 * Item that a list clones; itemIndex holds the data index it shows, -1 when none.
 */
namespace UI.MUI
{
    public class MListItem : MCon
    {
        public int itemIndex = -1;

        public MListItem()
        {
            m_uiType = (int)UiTypeEnmu.listItem;
        }
    }
}
