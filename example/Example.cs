/*
 * Runs one of two jobs from the command line. "fit" prints text shortened by
 * TemplateText.SizeToFit. "images" fills a TemplateInfo's comments from NAME=VALUE arguments and
 * has TemplateImages.Load resolve them, from a folder or a package, into a Template, then prints
 * each resulting image token. Files that Load records in the list are deleted whatever the
 * outcome, and the exit code is 0 on success, 1 on bad usage or a failed load.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using Library;

namespace Library
{
    /// <summary>Run the library's jobs on the user's own input [Class]</summary>
    public class Example
    {
        public static int Main(string[] args)
        {
            TemplateInfo my_info;
            Template my_data;
            ArrayList temp_list;
            string rpath;
            string rname;
            string[] val_list;
            int pos;
            int l;

            if ((args.Length == 5) && (args[0] == "fit"))
            {
                Console.WriteLine(TemplateText.SizeToFit(args[1], args[2], float.Parse(args[3], CultureInfo.InvariantCulture), MyConvert.ToInt32(args[4])));
                return 0;
            }
            if ((args.Length < 3) || (args[0] != "images"))
            {
                Console.Error.WriteLine("Usage: Example images FOLDER [PACKAGE] NAME=VALUE... | fit TEXT FONT SIZE WIDTH");
                return 1;
            }

            rpath = args[1];
            // Paths are later built by plain concatenation, so the folder must end in a separator.
            if (rpath.EndsWith(Path.DirectorySeparatorChar.ToString()) == false) { rpath = rpath + Path.DirectorySeparatorChar; }
            rname = string.Empty;
            my_info = new TemplateInfo();
            for (l = 2; l < args.Length; l++)
            {
                pos = args[l].IndexOf('=');
                // An argument without '=' is taken as the package name; if several are given, the
                // last one wins.
                if (pos < 0) { rname = args[l]; continue; }
                // Splits at the first '=', so "A=b=c" sets A to "b=c".
                my_info.Comments.SetString(args[l].Substring(0, pos), args[l].Substring(pos + 1));
            }

            my_data = new Template();
            temp_list = new ArrayList();
            try
            {
                TemplateImages.Load(my_data, my_info, temp_list, rpath, rname);
                val_list = my_info.Comments.ListValue();
                for (l = 0; l < val_list.Length; l++)
                {
                    // Names come back in the order first set, so tokens print in argument order.
                    if (val_list[l].StartsWith(TemplateImages.TagImage) == false) { continue; }
                    Console.WriteLine("$" + val_list[l] + " = " + my_data.GetToken("$" + val_list[l]));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            finally
            {
                for (l = 0; l < temp_list.Count; l++) { File.Delete((string)temp_list[l]); }
            }
            return 0;
        }
    }
}
