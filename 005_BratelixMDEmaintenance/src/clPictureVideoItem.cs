/*
 * Holds one media file name and a comment identifier; GetCopy returns a new item with both values.
 */
using System;

namespace Bratelix.MDE.maintenance
{


    [Serializable()]
    public class clPictureVideoItem
    {

        public string FileName;
        public int CommentID;

        public clPictureVideoItem GetCopy()
        {
            clPictureVideoItem obj = new clPictureVideoItem();
            obj.FileName = this.FileName;
            obj.CommentID = this.CommentID;
            return obj;
        }

    }
}
