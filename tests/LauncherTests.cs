/*
 * Tests the launcher form end to end against the sample folder copied by GameFolder. Each test
 * changes files or controls and constructs the form, whose constructor loads state from the
 * working directory. It then calls private handlers through reflection and checks the files and
 * fields that result. The mod list has six items: a blank first item governing all others, a
 * shader entry at 2 under its parent at 1, and two mods at 4 and 5 under their parent at 3. Two
 * tests need outside processes: a stub javaw found through PATH and a Python update server.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Minecraft_Launcher;
using Xunit;
using static Launcher.Tests.GameFolder;

namespace Launcher.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void StartLoadsLastLoginModListAndSkin()
        {
            using (new GameFolder())
            {
                File.WriteAllText("lastlogin", "Steve");
                // Config holds a general block with B:SlimSkin, which is expected to tick the
                // slim-skin box.
                File.WriteAllText("config/ModForEverything.cfg", "general {\n    B:SlimSkin=true\n}");
                // This appended entry points at a jar that does not exist and is expected to be
                // left out of the list.
                File.AppendAllText("ModList.rml", "Ghost\nmods/ghost.jar\nTrue\n");
                // Bees then exists only under its underscore-suffixed disabled name, yet it is
                // still expected listed and checked, unlike the entry with no file.
                File.Move("mods/bees.jar", "mods/bees.jar_");
                // The default game skin is 64 by 32, so a 64 by 64 size shows the jar's skin was
                // loaded.
                PutEntry("mods/everything.jar", SkinEntry, Png(64, 64, Color.Red));
                using (var form = new Form1())
                {
                    Assert.Equal("Steve", Get<TextBox>(form, "UsernameTextBox").Text);
                    Assert.Equal(new object[] { "", "OptiFine", "Shaders (OptiFine)", "Forge", "CalsaTo's mod about everything (Forge)", "Bees (Forge)" },
                        Get<CheckedListBox>(form, "ModList").Items.Cast<object>());
                    // Index 2, the shader entry, starts unchecked in the sample list.
                    Assert.Equal(new[] { 0, 1, 3, 4, 5 }, Checked(form));
                    Assert.Equal(new Size(64, 64), Get<Image>(form, "Skin").Size);
                    Assert.True(Get<CheckBox>(form, "checkBoxSlimSkin").Checked);
                    Assert.NotNull(Get<PictureBox>(form, "skinPreviewPictureBox").Image);
                }
            }
        }

        [Fact]
        public void PlaySavesLoginAppliesModsAndStartsGameWithEnabledJars()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // Stubs goes first on PATH so the launcher starts the stub javaw there; PATH is
            // process-wide, hence the restore in finally.
            Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + path);
            try
            {
                using (new GameFolder())
                using (var form = new Form1())
                {
                    var list = Get<CheckedListBox>(form, "ModList");
                    list.SetItemChecked(2, true);
                    list.SetItemChecked(5, false);
                    Get<TextBox>(form, "UsernameTextBox").Text = "Steve Two";
                    Click(form, "LoginButton_Click");
                    // The space in the username becomes an underscore, both in lastlogin and in
                    // the game arguments.
                    Assert.Equal("Steve_Two", File.ReadAllText("lastlogin"));
                    // Play applies the selection first, so the unchecked Bees jar gains its
                    // underscore suffix.
                    Assert.True(File.Exists("mods/bees.jar_"));
                    var game = Get<Process>(form, "minecraftProcess");
                    // ExitCode can only be read once the process has exited, so the click is
                    // expected to wait for the stub game.
                    Assert.Equal(0, game.ExitCode);
                    Assert.Equal("javaw", game.StartInfo.FileName);
                    // Jars from bin are expected in this order, shader jar first and base jar
                    // last, each bounded by semicolons.
                    Assert.Contains(";bin/shaders.jar;bin/optifine.jar;bin/forge.jar;bin/minecraft.jar;", game.StartInfo.Arguments);
                    Assert.EndsWith(" Minecraft \"Steve_Two\"", game.StartInfo.Arguments);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void GameJarsTakeShadersOnlyWithOptiFine()
        {
            using (new GameFolder())
            {
                // The list file is a header line followed by name, path and enabled-flag triples;
                // here the shader entry is enabled but its parent is not, so only the base jar
                // remains.
                File.WriteAllText("ModList.rml", "master\nOptiFine\nbin/optifine.jar\nFalse\nShaders (OptiFine)\nbin/shaders.jar\nTrue\nForge\nbin/forge.jar\nFalse\n");
                using (var form = new Form1())
                    Assert.Equal(";bin/minecraft.jar;", Call(form, "GetMinecraftJars"));
            }
        }

        [Fact]
        public void ModChecksFollowDependenciesAndApplyRenamesFiles()
        {
            using (new GameFolder())
            using (var form = new Form1())
            {
                var list = Get<CheckedListBox>(form, "ModList");
                // Unchecking the parent at 3 also unchecks its children at 4 and 5.
                list.SetItemChecked(3, false);
                Assert.Equal(new[] { 0, 1 }, Checked(form));
                // Checking a child rechecks its parent but not its sibling at 4.
                list.SetItemChecked(5, true);
                Assert.Equal(new[] { 0, 1, 3, 5 }, Checked(form));
                // Unchecking item 0 clears everything; checking it again enables all six,
                // including the shader entry.
                list.SetItemChecked(0, false);
                Assert.Empty(Checked(form));
                list.SetItemChecked(0, true);
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Checked(form));
                list.SetItemChecked(1, false);
                list.SetItemChecked(4, false);
                // Unchecking 1 also took its child 2. Apply rewrites each flag and renames each
                // disabled jar by appending an underscore.
                Click(form, "ApplyButton_Click");
                Assert.Equal(new[] { "master", "OptiFine", "bin/optifine.jar_", "False", "Shaders (OptiFine)", "bin/shaders.jar_", "False", "Forge", "bin/forge.jar", "True",
                    "CalsaTo's mod about everything (Forge)", "mods/everything.jar_", "False", "Bees (Forge)", "mods/bees.jar", "True" }, File.ReadAllLines("ModList.rml"));
                Assert.True(File.Exists("bin/shaders.jar_") && File.Exists("mods/everything.jar_") && !File.Exists("bin/shaders.jar"));
                // Checking the shader entry rechecks its parent, and Apply restores both original
                // file names.
                list.SetItemChecked(2, true);
                Click(form, "ApplyButton_Click");
                Assert.True(File.Exists("bin/shaders.jar") && File.Exists("bin/optifine.jar") && !File.Exists("bin/shaders.jar_"));
            }
        }

        [Fact]
        public void OpeningModpackEnablesExactlyItsModsAndDependencies()
        {
            using (new GameFolder())
            {
                // The pack lists short names; the form should check exactly those mods plus their
                // parents, leaving 4 off.
                File.WriteAllText("pack.rmc", "Shaders\nBees");
                using (var form = new Form1(Path.GetFullPath("pack.rmc")))
                    Assert.Equal(new[] { 1, 2, 3, 5 }, Array.FindAll(Checked(form), i => i > 0));
                File.Copy("pack.rmc", "pack.txt");
                // The same content under another extension, passed as a relative path, is expected
                // to be ignored, leaving the sample's default checks.
                using (var form = new Form1("pack.txt"))
                    Assert.Equal(new[] { 0, 1, 3, 4, 5 }, Checked(form));
            }
        }

        [Fact]
        public void SkinApplyWritesModJarAndSettingAndRemoveFallsBackToGameSkin()
        {
            using (new GameFolder())
            using (var form = new Form1())
            {
                Assert.Equal(new Size(64, 32), Get<Image>(form, "Skin").Size);
                // Skin and hasSkin are set through reflection rather than the form's own loading,
                // after which the slim box is expected to be enabled.
                Set(form, "Skin", Image.FromStream(new MemoryStream(Png(64, 64, Color.Blue))));
                Set(form, "hasSkin", true);
                var slim = Get<CheckBox>(form, "checkBoxSlimSkin");
                Assert.True(slim.Enabled);
                slim.Checked = true;
                Click(form, "ApplySkinButton_Click");
                // The blue marker at (1, 1) shows the jar now holds the new image.
                using (var skin = new Bitmap(new MemoryStream(ReadEntry("mods/everything.jar", SkinEntry))))
                    Assert.Equal(Color.Blue.ToArgb(), skin.GetPixel(1, 1).ToArgb());
                // An existing config is rewritten with a trailing newline; once the folder is
                // deleted, Apply recreates the file without one.
                Assert.Equal("general {\n    B:SlimSkin=true\n}\n", File.ReadAllText("config/ModForEverything.cfg"));
                Directory.Delete("config", true);
                slim.Checked = false;
                Click(form, "ApplySkinButton_Click");
                Assert.Equal("general {\n    B:SlimSkin=false\n}", File.ReadAllText("config/ModForEverything.cfg"));
                // Removing deletes the jar entry, reverts to the 64 by 32 default and disables the
                // slim box.
                Click(form, "RemoveSkinButton_Click");
                Assert.Null(ReadEntry("mods/everything.jar", SkinEntry));
                Assert.Equal(new Size(64, 32), Get<Image>(form, "Skin").Size);
                Assert.False(slim.Enabled);
            }
        }

        [Fact]
        public void UpdateBringsFolderToServerFilesKeepingSkinAndModStates()
        {
            // Binding to port 0 makes the system pick a free port, which is released again for the
            // update server to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Process.Start(new ProcessStartInfo("python3", $"\"{Stubs}/update_server.py\" {port} \"{Stubs}\"") { UseShellExecute = false });
            // Set before any form is created, so the update run sees it; cleared again in finally.
            Environment.SetEnvironmentVariable("UPDATE_SERVER", $"http://127.0.0.1:{port}/");
            try
            {
                // Polls up to 50 times, 100 ms apart, about 5 seconds in all, until the server
                // accepts connections.
                for (int i = 0; i < 50 && !Answers(port); i++)
                    System.Threading.Thread.Sleep(100);
                using (new GameFolder())
                {
                    byte[] skin = Png(64, 64, Color.Green), bees = File.ReadAllBytes("mods/bees.jar"), config = File.ReadAllBytes(Path.Combine(Stubs, "master/config/ModForEverything.cfg"));
                    PutEntry("mods/everything.jar", SkinEntry, skin);
                    // The bees bytes were saved before this change, so the later comparison shows
                    // the update replaced the altered jar.
                    PutEntry("mods/bees.jar", "old.txt", new byte[] { 1 });
                    File.Move("mods/bees.jar", "mods/bees.jar_");
                    // Marks Bees disabled on disk and in the list, a state the update is expected
                    // to keep.
                    File.WriteAllText("ModList.rml", File.ReadAllText("ModList.rml").Replace("mods/bees.jar\nTrue", "mods/bees.jar_\nFalse"));
                    // A missing bin folder, an unknown mod jar and an edited config check
                    // restoring, removing and keeping files.
                    Directory.Delete("bin", true);
                    File.WriteAllBytes("mods/unknown.jar", bees);
                    File.WriteAllText("config/ModForEverything.cfg", "local");
                    RunUpdate(false);
                    Assert.Equal(bees, File.ReadAllBytes("mods/bees.jar_"));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(Stubs, "master/bin/minecraft.jar")), File.ReadAllBytes("bin/minecraft.jar"));
                    // Both separators are checked so no enabled Bees jar appears under either
                    // spelling.
                    Assert.False(File.Exists("mods/unknown.jar") || File.Exists("mods/bees.jar") || File.Exists("mods\\bees.jar"));
                    Assert.Equal("local", File.ReadAllText("config/ModForEverything.cfg"));
                    Assert.Equal(skin, ReadEntry("mods/everything.jar", SkinEntry));
                    Assert.Contains("Bees (Forge)\nmods/bees.jar_\nFalse\n", File.ReadAllText("ModList.rml"));
                    // With the reset box checked, the local config is replaced by the sample copy.
                    RunUpdate(true);
                    Assert.Equal(config, File.ReadAllBytes("config/ModForEverything.cfg"));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("UPDATE_SERVER", null);
                server.Kill();
                server.WaitForExit();
            }
        }

        static bool Answers(int port)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the form under a real message loop that the update is expected to end itself;
        /// otherwise a 30 second watchdog ends it and fails the test.
        /// </summary>
        static void RunUpdate(bool resetConfig)
        {
            bool timedOut = false;
            using (var form = new Form1())
            using (var watchdog = new Timer { Interval = 30000 })
            {
                Get<CheckBox>(form, "ResetConfigCheckBox").Checked = resetConfig;
                // Clicking from Shown starts the update only once the form and its loop are
                // running.
                form.Shown += (s, e) => Click(form, "UpdateButton_Click");
                // A Forms timer ticks on this UI thread, so ExitThread stops the loop that
                // Application.Run is in.
                watchdog.Tick += (s, e) =>
                {
                    timedOut = true;
                    Application.ExitThread();
                };
                watchdog.Start();
                Application.Run(form);
                Assert.False(timedOut, "the launcher did not exit after the update");
            }
        }
    }
}
