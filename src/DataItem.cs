/*
 * Records an entry name and whether it is a folder; the single-argument constructor marks the
 * entry as a file.
 */
namespace LanleLia
{
    public class DataItem
    {
        public string name { get; set; }
        public bool isFolder { get; set; }

        public DataItem(string _name)
        {
            name = _name;
            isFolder = false;
        }

        public DataItem(string _name, bool _isFolder)
        {
            name = _name;
            isFolder = _isFolder;
        }
    }
}
