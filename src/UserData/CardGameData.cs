/*
 * Saved card-game record: collected flags, starting empty, and a first-open flag.
 */
using System.Collections.Generic;
namespace UserData
{
    public class CardGameData
    {
        public List<bool> collects = new List<bool>(5);
        public bool FirstOpen;
    }
}
