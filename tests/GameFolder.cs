/*
 * Gives tests a throwaway copy of the sample game folder and helpers for driving the launcher form
 * against it. Creating an instance copies every sample file into a fresh temporary directory and
 * makes that the process working directory, so relative paths in tests and in the form resolve
 * there. Dispose switches back and deletes the copy. The static helpers build small PNG images,
 * add or read jar entries, and reach the form's private fields, properties and handlers through
 * reflection.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Minecraft_Launcher;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Launcher.Tests
{
    // A copy of the sample distribution in stubs/master, made the working directory while a test runs
    sealed class GameFolder : IDisposable
    {
        public const string SkinEntry = "CalsaTo/ModForEverything/textures/skin.png";
        /// <summary>
        /// Walks up from the test binaries' folder to the first ancestor holding a stubs directory;
        /// trimming the trailing slash lets GetDirectoryName step up past it.
        /// </summary>
        public static readonly string Stubs = FindStubs(AppDomain.CurrentDomain.BaseDirectory);
        /// <summary>
        /// A field initializer runs before the constructor changes directory, so this holds the
        /// original directory for Dispose to restore.
        /// </summary>
        readonly string previous = Environment.CurrentDirectory;
        readonly string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public GameFolder()
        {
            string master = Path.Combine(Stubs, "master");
            foreach (string file in Directory.GetFiles(master, "*", SearchOption.AllDirectories))
            {
                // Strips the sample root and its separator to keep the relative path, e.g.
                // mods/bees.jar, then rebases it under the temporary folder.
                string copy = Path.Combine(path, file.Substring(master.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Environment.CurrentDirectory = path;
        }

        static string FindStubs(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? Path.Combine(dir, "stubs") : FindStubs(Path.GetDirectoryName(dir.TrimEnd('/')));

        public static byte[] Png(int width, int height, Color color)
        {
            using (var image = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                // The single marked pixel lets tests recognise the image after a round trip, so
                // width and height must be at least 2.
                image.SetPixel(1, 1, color);
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public static void PutEntry(string jar, string name, byte[] data)
        {
            using (var zip = ZipFile.Open(jar, ZipArchiveMode.Update))
            using (var stream = zip.CreateEntry(name).Open())
                stream.Write(data, 0, data.Length);
        }

        public static byte[] ReadEntry(string jar, string name)
        {
            using (var zip = ZipFile.OpenRead(jar))
            using (var stream = new MemoryStream())
            {
                var entry = zip.GetEntry(name);
                // Null marks a missing entry, which tests use to check that a skin was removed.
                if (entry == null) return null;
                using (var data = entry.Open()) data.CopyTo(stream);
                return stream.ToArray();
            }
        }

        public static int[] Checked(Form1 form) => Get<CheckedListBox>(form, "ModList").CheckedIndices.Cast<int>().ToArray();

        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Tries a private instance field first, then a private property of the same name.
        /// </summary>
        public static T Get<T>(Form1 form, string name) =>
            (T)(typeof(Form1).GetField(name, Private)?.GetValue(form) ?? typeof(Form1).GetProperty(name, Private)?.GetValue(form));

        public static void Set(Form1 form, string name, object value)
        {
            var field = typeof(Form1).GetField(name, Private);
            if (field != null) field.SetValue(form, value);
            else typeof(Form1).GetProperty(name, Private).SetValue(form, value);
        }

        static object Call(Form1 form, string name, Type[] types, params object[] args) => typeof(Form1).GetMethod(name, Private, null, types, null).Invoke(form, args);

        public static object Call(Form1 form, string name) => Call(form, name, Type.EmptyTypes);

        /// <summary>
        /// Calls the handler with the form as sender, so tests run button logic without a real
        /// click.
        /// </summary>
        public static void Click(Form1 form, string handler) => Call(form, handler, new[] { typeof(object), typeof(EventArgs) }, form, EventArgs.Empty);

        public void Dispose()
        {
            // Restored before deleting, so the copy is no longer the working directory when it is
            // removed.
            Environment.CurrentDirectory = previous;
            Directory.Delete(path, true);
        }
    }
}
