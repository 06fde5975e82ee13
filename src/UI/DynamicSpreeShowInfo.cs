using System;

namespace LevelEditor
{
    /// <summary>
    /// A show point of the bundles: the primary bundle and the second one.
    /// </summary>
    [Serializable]
    public class DynamicSpreeShowInfo
    {
        public int showPointIndex;
        public int showSpreeId1;
        public int showSpreeId2;
    }
}
