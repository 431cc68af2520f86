/*
 * Holds a template's descriptive properties. Comments is the key/value store from which
 * TemplateImages.Load reads its image and frame entries.
 */
using System;
using Library;

namespace Library
{
    /// <summary>
    /// Summary description for TemplateInfo.
    /// </summary>
    public class TemplateInfo
    {
        public string Title;
        public string Author;
        public string Company;
        public Packet Comments;
        public DateTime DateCreated;
        public DateTime DateRevised;
        public int Revision;
        public int NumPages;
        public int NumWords;
        public int NumChars;
        public int PageXSize; // these are default to US letter
        public int PageYSize;
	
        public TemplateInfo()
        {
            Title = string.Empty;
            Author = string.Empty;
            Company = string.Empty;
            Comments = new Packet();
            // Both dates start at construction time, so a new instance reports itself as just
            // created and just revised.
            DateCreated = DateTime.Now;
            DateRevised = DateTime.Now;
            Revision = 0;
            NumPages = 0;
            NumWords = 0;
            NumChars = 0;
            // Read in the 1440-per-inch units that TemplateText converts from, these defaults come
            // to 8.5 by 11 inches.
            PageXSize = 12240;
            PageYSize = 15840;
        }
    }
}
