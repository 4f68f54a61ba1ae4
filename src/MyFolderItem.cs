/*
 * Pairs display text with a data string plus image and indent numbers, all set by the one
 * constructor and still writable afterwards.
 */
namespace LanleLia
{
    public class MyFolderItem
    {
        public string caption { get; set; }
        public string data { get; set; }
        public int imageIndex { get; set; }
        public int indent { get; set; }

        public MyFolderItem(string _caption, string _data, int _imageIndex, int _indent)
        {
            caption = _caption;
            data = _data;
            imageIndex = _imageIndex;
            indent = _indent;
        }
    }
}
