namespace fe5Randomiser.items
{
    /// <summary>
    /// The unique slots each scroll item occupies. The scroll's "underlying item" is a completely separate entity
    /// than when physically held. The patches reroute functionality so the user perceives them as one item only.
    /// </summary>
    public enum Scroll
    {
        /// <summary>
        /// Indices 0 to 11 follow the OdoScroll through HeimScroll order in Item, so an index can
        /// be turned into an item id by adding it to OdoScroll.
        /// </summary>
        Odo = 0,
        Baldo = 1,
        Hezul = 2,
        Dain = 3,
        Noba = 4,
        Neir = 5,
        Ulir = 6,
        Tordo = 7,
        Fala = 8,
        Sety = 9,
        Blagi = 10,
        Heim = 11
    }
}
