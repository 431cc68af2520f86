/*
 * Resolves image references listed in a template's comment values and writes each one into the
 * template as a "$"-prefixed token. Load walks every comment key that begins with TagImage and
 * finds the file in one of two ways: it extracts the file from a packed resource into a temporary
 * file, or it appends the name to rpath. When a matching TagFrame entry gives a rectangle,
 * SubImage computes a centered placement that keeps the aspect ratio and wraps it in an image
 * command. Otherwise SubPath yields just the escaped path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using Library;

namespace Library
{
    /// <summary>Integrate image data into Template data [Class]</summary>
    public class TemplateImages
    {
        public static string TagImage
        {
            get
            {
                return "Image";
            }
        }
        public static string TagFrame
        {
            get
            {
                return "Frame";
            }
        }
        /// <summary>
        /// This overload passes an empty rname, which makes the other overload read each image
        /// directly from rpath instead of extracting it.
        /// </summary>
        public static void Load(Template my_data, TemplateInfo my_info, ArrayList temp_list, string rpath)
        {
            Load(my_data, my_info, temp_list, rpath, string.Empty);
        }
        public static void Load(Template my_data, TemplateInfo my_info, ArrayList temp_list, string rpath, string rname)
        {
            string[] val_list;
            string img_name;
            int l;
            string key;
            string key_frame;
            string sub_key;
            string img_path;
            string temp_path;
            string[] cmd_list;
            Rectangle img_rec;
            Bitmap img_real;
            ResLoad img_rload;

            val_list = my_info.Comments.ListValue();

            for (l = 0; l < val_list.Length; l++)
            {
                key = val_list[l];
                if (key.StartsWith(TagImage) == false) { continue; }

                // An image key such as "Image1" becomes the token "$Image1". A token already
                // present in my_data is left untouched, and its image is not loaded again.
                sub_key = "$" + key;
                if (my_data.HasToken(sub_key)) { continue; }

                img_path = string.Empty;
                img_name = my_info.Comments.GetString(key);
                temp_path = string.Empty;

                try
                {
                    if (rname.Length > 0) // packaged resource files (in a TLB)
                    {
                        temp_path = Path.GetTempFileName();
                        // The temporary path is recorded before extraction, so a failed extraction
                        // still leaves its file listed in temp_list for the caller.
                        temp_list.Add(temp_path);
                        img_rload = new ResLoad();
                        img_rload.Extract(rpath + rname + "|" + img_name, temp_path);
                    }
                    else // separate resource files (in a TLP)
                    {
                        temp_path = rpath + img_name;
                        if (File.Exists(temp_path) == false) { throw new Exception("File \"" + temp_path + "\" not found."); }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("TemplateImages.Load - Cannot load \"" + key + "\" {" + ex.Message + "}");
                }

                // The frame key swaps the prefix and keeps the suffix, so "Image1" pairs with
                // "Frame1".
                key_frame = TemplateImages.TagFrame + key.Substring(TemplateImages.TagImage.Length);
                if (my_info.Comments.TestValue(key_frame) == true)
                {
                    img_rec = Rectangle.Empty;
                    try
                    {
                        // The frame value must hold exactly four comma-separated integers (X, Y,
                        // Width, Height), such as "100,200,300,150". Any other count, or a part
                        // that fails to convert, stops the whole load with the frame key named in
                        // the error.
                        cmd_list = my_info.Comments.GetString(key_frame).Split(',');
                        if (cmd_list.Length == 4)
                        {
                            img_rec.X = MyConvert.ToInt32(cmd_list[0]);
                            img_rec.Y = MyConvert.ToInt32(cmd_list[1]);
                            img_rec.Width = MyConvert.ToInt32(cmd_list[2]);
                            img_rec.Height = MyConvert.ToInt32(cmd_list[3]);
                        }
                        else
                        {
                            throw new Exception("Invalid parameter count");
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("TemplateImages.Load - Cannot parse \"" + key_frame + "\" {" + ex.Message + "}");
                    }
                    // The bitmap is opened only so that SubImage can read its dimensions, and it
                    // is disposed right afterwards.
                    img_real = new Bitmap(temp_path);
                    img_path = TemplateImages.SubImage(img_rec, img_real, temp_path, true);
                    img_real.Dispose();
                }
                else
                {
                    img_path = TemplateImages.SubPath(temp_path);
                }
                my_data.SubToken(sub_key, img_path);
            }
        }
        public static string SubPath(string the_path)
        {
            return CanvasEscape.Out(the_path).Replace("\\", "\\\\");
        }
        /// <summary>
        /// Fits the bitmap's aspect ratio inside r and centers it on both axes. For example, r =
        /// (0,0,200,100) with a 400x100 bitmap gives ratios 4 and 2, so the width is the binding
        /// side: the size is 200 by 200*100/400 = 50, placed at x = 0 and y = (100-50)/2 = 25.
        /// </summary>
        public static string SubImage(Rectangle r, Bitmap b, string the_path, bool can_cache)
        {
            float bFrame;
            float rFrame;
            int newWidth;
            int newHeight;

            bFrame = ((float)b.Width / b.Height);
            rFrame = ((float)r.Width / r.Height);

            newWidth = 0;
            newHeight = 0;

            if (bFrame > rFrame)
            {
                newWidth = r.Width;
                // Multiplying before dividing keeps integer precision, and the result is truncated
                // toward zero.
                newHeight = r.Width * b.Height / b.Width;
            }
            else
            {
                newWidth = r.Height * b.Width / b.Height;
                newHeight = r.Height;
            }

            int x = r.X + (r.Width - newWidth) / 2;
            int y = r.Y + (r.Height - newHeight) / 2;

            return @"\{Image," + x + "," + y + "," + newWidth + "," + newHeight + "," + TemplateImages.SubPath(the_path) + "," + can_cache + @"\}";
        }
    }
}
