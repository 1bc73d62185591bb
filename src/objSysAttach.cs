namespace BaseCode6
{
    internal class objSysAttach : objTbl
    {
    }
}
