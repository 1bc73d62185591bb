namespace BaseCode6
{
    internal class objScanner
    {
    }
}
