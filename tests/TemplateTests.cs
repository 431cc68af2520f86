/*
 * Exercises TemplateImages.Load and TemplateText.SizeToFit on files built in a new temporary
 * folder per test. The tests pin the token Load produces for framed images, the escaped path for
 * unframed ones, its error messages, extraction from a zip package, and truncation by SizeToFit.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using Library;
using Xunit;

namespace Library
{
    /// <summary>Run the library's jobs as a caller does [Class]</summary>
    public class TemplateTests
    {
        private static string NewFolder()
        {
            string the_path;

            // A random name gives each test its own folder; the trailing separator lets callers
            // append file names directly.
            the_path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(the_path);
            return the_path;
        }
        /// <summary>
        /// Returns the message of the exception Load throws, or empty when it succeeds.
        /// </summary>
        private static string LoadError(TemplateInfo my_info, string rpath)
        {
            try
            {
                TemplateImages.Load(new Template(), my_info, new ArrayList(), rpath);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return string.Empty;
        }
        [Fact]
        public void LoadFromFolder()
        {
            string rpath;
            TemplateInfo my_info;
            Template my_data;

            rpath = NewFolder();
            new Bitmap(200, 100).Save(rpath + "wide.png");
            new Bitmap(100, 200).Save(rpath + "tall.png");
            my_info = new TemplateInfo();
            my_info.Comments.SetString("Image1", "wide.png");
            my_info.Comments.SetString("Frame1", "0,0,2880,2880");
            my_info.Comments.SetString("Image2", "tall.png");
            my_info.Comments.SetString("Frame2", " 10, 20, 2880, 2880");
            my_info.Comments.SetString("Image3", "a,b.png");
            my_info.Comments.SetString("Image4", "none.png");
            File.WriteAllText(rpath + "a,b.png", string.Empty);
            my_data = new Template();
            my_data.SubToken("$Image4", "kept");
            TemplateImages.Load(my_data, my_info, new ArrayList(), rpath);
            // The 200x100 image is fitted into the 2880x2880 frame keeping its shape: width 2880,
            // height 1440, centred vertically at (2880 - 1440) / 2 = 720.
            Assert.Equal(@"\{Image,0,720,2880,1440," + rpath + @"wide.png,True\}", my_data.GetToken("$Image1"));
            // The 100x200 image gets height 2880 and width 1440, centred horizontally at 10 + 720
            // = 730; the spaces in Frame2 are accepted.
            Assert.Equal(@"\{Image,730,20,1440,2880," + rpath + @"tall.png,True\}", my_data.GetToken("$Image2"));
            // Without a frame the token is the path escaped by CanvasEscape, so the comma becomes
            // "\,".
            Assert.Equal(rpath + @"a\\,b.png", my_data.GetToken("$Image3"));
            // Load keeps a token already set and doesn't throw when that image's file is missing.
            Assert.Equal("kept", my_data.GetToken("$Image4"));
        }
        [Fact]
        public void LoadErrors()
        {
            string rpath;
            TemplateInfo my_info;

            rpath = NewFolder();
            my_info = new TemplateInfo();
            my_info.Comments.SetString("Image1", "logo.png");
            my_info.Comments.SetString("Frame1", "0,0,2880");
            // With no token already set, a missing file makes Load throw.
            Assert.Equal("TemplateImages.Load - Cannot load \"Image1\" {File \"" + rpath + "logo.png\" not found.}", LoadError(my_info, rpath));
            File.WriteAllText(rpath + "logo.png", string.Empty);
            // Once the file exists, the frame with three numbers is rejected.
            Assert.Equal("TemplateImages.Load - Cannot parse \"Frame1\" {Invalid parameter count}", LoadError(my_info, rpath));
            my_info.Comments.SetString("Frame1", "0,0,2880,x");
            Assert.StartsWith("TemplateImages.Load - Cannot parse \"Frame1\"", LoadError(my_info, rpath));
        }
        [Fact]
        public void LoadFromPackage()
        {
            string rpath;
            TemplateInfo my_info;
            Template my_data;
            ArrayList temp_list;

            rpath = NewFolder();
            Directory.CreateDirectory(rpath + "pack");
            File.WriteAllText(rpath + "pack/logo.png", "abc");
            ZipFile.CreateFromDirectory(rpath + "pack", rpath + "t.tlb");
            my_info = new TemplateInfo();
            my_info.Comments.SetString("Image1", "logo.png");
            my_data = new Template();
            temp_list = new ArrayList();
            // With a package name, the image is extracted from the zip to a file whose path is
            // recorded in temp_list and used as the token.
            TemplateImages.Load(my_data, my_info, temp_list, rpath, "t.tlb");
            Assert.Single(temp_list);
            Assert.Equal((string)temp_list[0], my_data.GetToken("$Image1"));
            Assert.Equal("abc", File.ReadAllText((string)temp_list[0]));
        }
        [Fact]
        public void SizeToFit()
        {
            string text;
            string res;

            text = "A long line of text that is far too wide for one inch";
            res = TemplateText.SizeToFit(text, "DejaVu Sans", 10f, 1440);
            Assert.Equal("Short", TemplateText.SizeToFit("Short", "DejaVu Sans", 10f, 1440 * 4));
            // Text too wide for the width ends in "..." and is shorter than the input, while short
            // text comes back unchanged.
            Assert.EndsWith("...", res);
            Assert.True(res.Length < text.Length);
        }
    }
}
