namespace BaseCode6
{
    internal class objContacts : objTbl
    {
    }
}
