using System.Drawing;

namespace ZalraRia.eForm.iFucResources
{
    /// <summary>
    /// Shared images, looked up by path (a size folder such as PATH_SMALL followed by an icon
    /// name) in ResourceManager.resx.
    /// </summary>
    public static class ResourceManager
    {
        public const string PATH_SMALL = "small_";
        public const string ICON_CACULATOR_LEFT = "icon_caculator_left";
        public const string ICON_CACULATOR_RIGHT = "icon_caculator_right";

        private static readonly System.Resources.ResourceManager _images =
            new System.Resources.ResourceManager(typeof(ResourceManager));

        /// <summary>
        /// The image stored under path, or null when there is none.
        /// </summary>
        public static Image GetImage(string path)
        {
            return _images.GetObject(path) as Image;
        }
    }
}
