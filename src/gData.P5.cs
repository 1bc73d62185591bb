namespace BaseCode6
{
    // The field-control action codes that RunToolsOption receives (the objects' own numeric
    // cases: 100 field changed, 200 navigator value picked, 300 list refresh, 400 add/edit,
    // 500 file/search pick, 600 field or option button, 800 colour, 900 storage file, 910 changed).
    internal sealed partial class gData
    {
        internal const int ctrlActionCalculate = 100;
        internal const int ctrlActionShowItem = 200;
        internal const int ctrlActionComboRefresh = 300;
        internal const int ctrlActionAdd = 400;
        internal const int ctrlActionRefreshData = 500;
        internal const int ctrlActionValidateGS1 = 600;
        internal const int ctrlActionShowColor = 800;
        internal const int ctrlActionShowInstructions = 900;
        internal const int ctrlActionUpdate = 910;
        internal const int ctrlActionShowVideo = 915;
    }
}
