namespace BaseCode6
{
    internal static partial class gReplication
    {
        /// <summary>
        /// Remote (server) replication through e-mailed packages is not part of this program: the
        /// System Settings page shows its "Open Server Replicator Dialog" button only when this is on.
        /// </summary>
        internal static bool EnableRemoteReplication = false;

        /// <summary>
        /// Subject codes of the remote replication packages that gMSOutlook.SearchInboxForRepPkgs
        /// hides (pipe lists). They belong to the remote replication, which this program does not
        /// hold, so none is set.
        /// </summary>
        internal static string RC_ServerToClientTask = "";
        internal static string IncomingClientCodes = "";
        internal static string IncomingServerCodes = "";
    }
}
