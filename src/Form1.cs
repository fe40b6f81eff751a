using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;

namespace Minecraft_Launcher
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            File.Delete(Application.ExecutablePath + ".old");
            if (File.Exists("lastlogin"))
                UsernameTextBox.Text = File.ReadAllText("lastlogin");
            CreateModList();
            Skin = GetSkin();
            if (File.Exists("config/ModForEverything.cfg"))
            {
                string config = File.ReadAllText("config/ModForEverything.cfg");
                int index = config.IndexOf("B:SlimSkin=");
                if (index > 0)
                    checkBoxSlimSkin.Checked = config[index + 11] == 't';
            }
            else checkBoxSlimSkin.Checked = false;
            Tabs.Size = Size - new Size(44, 63);
        }

        public Form1(string file) : this()
        {
            if (file.EndsWith(".rmc") && File.Exists(file))
                OpenFile(file);
        }

        class Mod
        {
            public string ModName, DisplayName, FileName;
            public bool IsEnabled;
            public List<Mod> Dependents = new List<Mod>(), Dependencies = new List<Mod>();

            public void Enable()
            {
                IsEnabled = true;
                Dependencies.ForEach(mod => mod.Enable());
            }

            public void Disable()
            {
                IsEnabled = false;
                Dependents.ForEach(mod => mod.Disable());
            }

            public bool ValidateFile()
            {
                if (FileName == "In minecraft.jar" || File.Exists(FileName))
                    return true;
                else
                {
                    if (FileName.EndsWith("_")) FileName = FileName.Remove(FileName.Length - 1);
                    else FileName += "_";
                    return File.Exists(FileName);
                }
            }
        }

        List<Mod> Mods;
        string branch = "master";
        Process minecraftProcess;
        Thread updateThread;

        bool IsNotRefreshing = false;

        void LoadModList()
        {
            Mods = new List<Mod>();
            if (File.Exists("ModList.rml"))
            {
                string[] lines = File.ReadAllLines("ModList.rml");
                branch = lines[0];
                for (int i = 1; i < lines.Length - 2; i += 3)
                {
                    int index = lines[i].IndexOf(" (");
                    var mod = new Mod
                    {
                        ModName = index > -1 ? lines[i].Remove(index) : lines[i],
                        DisplayName = lines[i],
                        FileName = lines[i + 1],
                        IsEnabled = lines[i + 2] == "True"
                    };
                    if (mod.ValidateFile())
                        Mods.Add(mod);
                }
                Mods.ForEach(mod => 
                {
                    int index = mod.DisplayName.IndexOf('(');
                    if (index > -1)
                    {
                        string names = mod.DisplayName.Substring(index + 1);
                        new List<string>(names.Remove(names.Length - 1).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries)).ForEach(dependencyName =>
                        {
                            Mod dependency = Mods.Find(m => m.ModName == dependencyName);
                            if (dependency != null)
                            {
                                mod.Dependencies.Add(dependency);
                                dependency.Dependents.Add(mod);
                            }
                        });
                    }
                });
            }
        }

        Image GetSkin()
        {
            ZipArchive jar = null;
            ZipArchiveEntry file = null;

            Mod mod = Mods.Find(m => m.ModName == "CalsaTo's mod about everything");
            if (mod != null)
            {
                jar = new ZipArchive(new FileStream(mod.FileName, FileMode.Open), ZipArchiveMode.Read);
                file = jar.GetEntry("CalsaTo/ModForEverything/textures/skin.png");
            }
            if (file == null)
            {
                hasSkin = false;
                jar?.Dispose();
                if (!File.Exists("bin/minecraft.jar")) return null;
                jar = new ZipArchive(new FileStream("bin/minecraft.jar", FileMode.Open), ZipArchiveMode.Read);
                if ((file = jar.GetEntry("mob/char.png")) == null)
                {
                    jar.Dispose();
                    return null;
                }
            }
            else hasSkin = true;
            Stream reader = file.Open();
            MemoryStream data = new MemoryStream();
            reader.CopyTo(data);
            data.Position = 0;
            Image skinImage = Image.FromStream(data);
            reader.Close();
            jar.Dispose();
            return skinImage;
        }

        void CreateModList()
        {
            LoadModList();
            ModList.Items.Clear();
            ModList.Items.Add("");
            ModList.SetItemChecked(0, Mods.Find(mod => mod.IsEnabled) != null);
            Mods.ForEach(mod => ModList.Items.Add(mod.DisplayName));
            RefreshList();
        }

        void RefreshList()
        {
            IsNotRefreshing = false;
            for (int i = 1; i < ModList.Items.Count; i++)
                ModList.SetItemChecked(i, Mods[i - 1].IsEnabled);
            IsNotRefreshing = true;
        }

        void LoginButton_Click(object sender, EventArgs e)
        {
            Hide();
            ApplyModChanges();
            File.WriteAllText("lastlogin", UsernameTextBox.Text = UsernameTextBox.Text.Replace(' ', '_'));
            string userName = "\"" + UsernameTextBox.Text.Replace("\"", "").TrimEnd('\\') + "\"";
            minecraftProcess = Process.Start(new ProcessStartInfo(ModifierKeys.HasFlag(Keys.Shift) ? "java" : "javaw",
                $"-Dfile.encoding=UTF-8 -cp \"{ Application.ExecutablePath}{GetMinecraftJars()};bin/lwjgl.jar;bin/lwjgl_util.jar;bin/jinput.jar;\"; -Djava.library.path=bin/natives Minecraft {userName}"));
            minecraftProcess.WaitForExit();
            Show();
        }

        string GetMinecraftJars()
        {
            string result = ";";
            if (Mods.Find(mod => mod.ModName == "OptiFine")?.IsEnabled ?? false)
            {
                if (Mods.Find(mod => mod.ModName == "Shaders")?.IsEnabled ?? false)
                    result = ";bin/shaders.jar;";
                result += "bin/optifine.jar;";
            }
            if (Mods.Find(mod => mod.ModName == "Forge")?.IsEnabled ?? false)
                result += "bin/forge.jar;";
            return result + "bin/minecraft.jar;";
        }

        private void UsernameTextBox_TextChanged(object sender, EventArgs e) => loginButton.Enabled = UsernameTextBox.Text.Length > 0;

        protected override void OnClosing(CancelEventArgs e) => e.Cancel = (minecraftProcess?.HasExited ?? true) == false || updateThread?.IsAlive == true;

        void ApplyModChanges()
        {
            List<string> Lines = new List<string> { branch };
            Mods.ForEach(mod => 
            {
                Lines.Add(mod.DisplayName);
                try
                {
                    if (mod.IsEnabled && mod.FileName[mod.FileName.Length - 1] == '_')
                    {
                        string name = mod.FileName.Remove(mod.FileName.Length - 1);
                        File.Move(mod.FileName, name);
                        mod.FileName = name;
                    }
                    else if (!mod.IsEnabled && mod.FileName[mod.FileName.Length - 1] != '_' && mod.FileName != "In minecraft.jar")
                    {
                        string name = mod.FileName + "_";
                        File.Move(mod.FileName, name);
                        mod.FileName = name;
                    }
                }
                catch { }
                Lines.Add(mod.FileName);
                Lines.Add(mod.IsEnabled.ToString());
            });
            File.WriteAllLines("ModList.rml", Lines.ToArray());
        }

        private void ApplyButton_Click(object sender, EventArgs e) => ApplyModChanges();

        private void ModList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (IsNotRefreshing)
            {
                if (e.Index == 0)
                {
                    if (e.NewValue == CheckState.Checked) Mods.ForEach(mod => mod.Enable());
                    else Mods.ForEach(mod => mod.Disable());
                }
                else if (e.NewValue == CheckState.Checked) Mods[e.Index - 1].Enable();
                else Mods[e.Index - 1].Disable();
                IsNotRefreshing = false;
                ModList.SetItemChecked(0, Mods.Find(mod => mod.IsEnabled) != null);
                RefreshList();
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            statusLabel.Visible = updateProgressBar.Visible = true;
            mainTab.Enabled = skinTab.Enabled = modsTab.Enabled = false;
            updateThread = new Thread(UpdateFiles);
            updateThread.Start();
        }

        void UpdateFiles()
        {
            //Saving skin
            Mod mod = Mods.Find(m => m.ModName == "CalsaTo's mod about everything");
            byte[] skin = null;
            if (mod != null)
            {
                ZipArchive jar = ZipFile.Open(mod.FileName, ZipArchiveMode.Read);
                ZipArchiveEntry skinPng = jar.GetEntry("CalsaTo/ModForEverything/textures/skin.png");
                if (skinPng != null)
                {
                    Stream stream = skinPng.Open();
                    skin = new byte[skinPng.Length];
                    stream.CopyTo(new MemoryStream(skin));
                    stream.Dispose();
                    jar.Dispose();
                    jar = ZipFile.Open(mod.FileName, ZipArchiveMode.Update);
                    skinPng = jar.GetEntry("CalsaTo/ModForEverything/textures/skin.png");
                    skinPng.Delete();
                }
                jar.Dispose();
            }
            //Finding files and directories
            List<string> files = new List<string>();
            if (File.Exists("Minecraft by EllaTix.exe"))
                files.Add("Minecraft by EllaTix.exe");
            if (File.Exists("ModList.rml"))
                files.Add("ModList.rml");
            if (Directory.Exists("mods"))
                files.AddRange(Directory.GetFiles("mods"));
            var dirnames = GetUpdateDirectories();
            if (ResetConfigCheckBox.Checked)
                dirnames.Add("config");
            for (int i = 0; i < dirnames.Count; i++)
                dirnames.InsertRange(i + 1, Directory.GetDirectories(dirnames[i]));
            dirnames.ForEach(dir => files.AddRange(Directory.GetFiles(dir)));
            files.RemoveAll(file => file.EndsWith(".rmc"));
            //Start update files
            var client = new WebClient { BaseAddress = (Environment.GetEnvironmentVariable("UPDATE_SERVER") ?? "https://raw.githubusercontent.com/CalsaTo/Minecraft-by-EllaTix/") + branch + "/" };
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.Expect100Continue = true;
            string[] lines = Encoding.UTF8.GetString(client.DownloadData("hashes")).Split('\n');
            var hashes = new Dictionary<string, string>();
            for (int i = 0; i < lines.Length - 1; i += 2)
                if (ResetConfigCheckBox.Checked || !lines[i].StartsWith("config\\"))
                    hashes.Add(lines[i].Replace('\\', Path.DirectorySeparatorChar), lines[i + 1]);
            var sha256 = SHA256.Create();
            Invoke(new Action(() => updateProgressBar.Maximum = Math.Max(hashes.Count, files.Count)));
            Action upd = new Action(() => updateProgressBar.Increment(1));
            files.ForEach(file =>
            {
                string address = file;
                if (address[address.Length - 1] == '_')
                    address = address.Remove(address.Length - 1);
                Invoke(new Action(() => statusLabel.Text = "Проверка " + address));
                if (hashes.ContainsKey(address))
                {
                    var stream = File.OpenRead(file);
                    string hash = BitConverter.ToString(sha256.ComputeHash(stream)).Replace("-", string.Empty);
                    stream.Dispose();
                    if (hash != hashes[address])
                    {
                        Invoke(new Action(() => statusLabel.Text = "Скачивание " + address));
                        try
                        {
                            client.DownloadFile(address, file);
                        }
                        catch
                        {
                            File.Move(file, file + ".old");
                            client.DownloadFile(address, file);
                        }
                    }
                    hashes.Remove(address);
                    Invoke(upd);
                }
                else
                {
                    Invoke(new Action(() => statusLabel.Text = "Удаление " + address));
                    File.Delete(file);
                }
            });
            sha256.Dispose();
            foreach (string file in hashes.Keys)
            {
                if (!IsInsideWorkingDirectory(file))
                {
                    Invoke(upd);
                    continue;
                }
                Invoke(new Action(() => statusLabel.Text = "Скачивание " + file));
                int index = file.LastIndexOf(Path.DirectorySeparatorChar);
                if (index > -1)
                {
                    string name = file.Remove(index);
                    if (!Directory.Exists(name)) Directory.CreateDirectory(name);
                }
                client.DownloadFile(file, file);
                Invoke(upd);
            }
            client.Dispose();
            //Restoring skin
            if (skin != null)
            {
                ZipArchive jar = ZipFile.Open(mod.FileName, ZipArchiveMode.Update);
                jar.GetEntry("CalsaTo/ModForEverything/textures/skin.png")?.Delete();
                var stream = jar.CreateEntry("CalsaTo/ModForEverything/textures/skin.png").Open();
                stream.Write(skin, 0, skin.Length);
                stream.Dispose();
                jar.Dispose();
            }
            //Save mod list
            lines = File.ReadAllLines("ModList.rml");
            List<string> Lines = new List<string> { branch };
            for (int i = 1; i < lines.Length - 2; i += 3)
            {
                Lines.Add(lines[i]);
                Mod m = Mods.Find(item => item.DisplayName == lines[i]);
                if (m == null)
                {
                    Lines.Add(lines[i + 1]);
                    Lines.Add(lines[i + 2]);
                }
                else
                {
                    Lines.Add(m.FileName);
                    Lines.Add(m.IsEnabled.ToString());
                }
            }
            ApplyModChanges();
            File.WriteAllLines("ModList.rml", Lines);
            Invoke(new Action(() =>
            {
                updateThread = null;
                Process.Start(Application.ExecutablePath);
                Application.Exit();
            }));
        }

        static bool IsInsideWorkingDirectory(string path)
        {
            try
            {
                string baseDir = Path.GetFullPath(Directory.GetCurrentDirectory()).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        List<string> GetUpdateDirectories()
        {
            List<string> dirs = new List<string>();
            var names = new string[] { "bin", "coremods", "Flan", "lib", "resources", "plugins" };
            foreach(string name in names)
                if (Directory.Exists(name))
                    dirs.Add(name);
            return dirs;
        }

        void Invoke(Action a) => Invoke((Delegate)a);

        private void CreateButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog { Filter = "Файл сборки модов rmc|*.rmc" };
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string mods = "";
                Mods.ForEach(mod =>
                {
                    if (mod.IsEnabled)
                        mods += "\n" + mod.ModName;
                });
                if (mods.Length > 0)
                    File.WriteAllText(sfd.FileName, mods.Substring(1));
            }
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog { Filter = "Файл сборки модов rmc|*.rmc" };
            if (ofd.ShowDialog() == DialogResult.OK)
                OpenFile(ofd.FileName);
        }

        void OpenFile(string file)
        {
            Tabs.SelectedTab = modsTab;
            Mods.ForEach(mod => mod.Disable());
            string[] lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                Mods.Find(mod => mod.ModName == line)?.Enable();
            }
            RefreshList();
        }

        private void GeneratePreviewImage(object sender, System.EventArgs e)
        {
            GeneratePreviewImage();
            UpdateSkinPreview();
        }

        void GeneratePreviewImage()
        {
            int fact = Skin.Width / 64;
            skinPreview?.Dispose();
            skinPreview = new Bitmap(60 * fact, 32 * fact);
            skinPreview.SetResolution(Skin.HorizontalResolution, Skin.VerticalResolution);
            Graphics graphics = Graphics.FromImage(skinPreview);
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.SmoothingMode = SmoothingMode.None;
            graphics.PixelOffsetMode = PixelOffsetMode.None;
            if (skinNewFormat)
            {
                int isNotFat = checkBoxSlimSkin.Checked ? 1 : 0;
                DrawPart(graphics, Skin, 0, 0, 0, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 0, 0, 32, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 2, 8, 40, 20, 4, 12, fact);
                DrawPart(graphics, Skin, 2, 8, 40, 36, 4, 12, fact);
                DrawPart(graphics, Skin, 2, 20, 0, 20, 4, 12, fact);
                DrawPart(graphics, Skin, 2, 20, 0, 36, 4, 12, fact);
                DrawPart(graphics, Skin, 16, 0, 8, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 16, 0, 40, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 12 + isNotFat, 8, 44, 20, 4 - isNotFat, 12, fact);
                DrawPart(graphics, Skin, 12 + isNotFat, 8, 44, 36, 4 - isNotFat, 12, fact);
                DrawPart(graphics, Skin, 16, 8, 20, 20, 8, 12, fact);
                DrawPart(graphics, Skin, 16, 8, 20, 36, 8, 12, fact);
                DrawPart(graphics, Skin, 24, 8, 36, 52, 4 - isNotFat, 12, fact);
                DrawPart(graphics, Skin, 24, 8, 52, 52, 4 - isNotFat, 12, fact);
                DrawPart(graphics, Skin, 16, 20, 4, 20, 4, 12, fact);
                DrawPart(graphics, Skin, 16, 20, 4, 36, 4, 12, fact);
                DrawPart(graphics, Skin, 20, 20, 20, 52, 4, 12, fact);
                DrawPart(graphics, Skin, 20, 20, 4, 52, 4, 12, fact);
                DrawPart(graphics, Skin, 32, 0, 16, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 32, 0, 48, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 34, 8, 40 - isNotFat, 52, 4, 12, fact);
                DrawPart(graphics, Skin, 34, 8, 56 - isNotFat, 52, 4, 12, fact);
                DrawPart(graphics, Skin, 34, 20, 24, 52, 4, 12, fact);
                DrawPart(graphics, Skin, 34, 20, 8, 52, 4, 12, fact);
                DrawPart(graphics, Skin, 48, 0, 24, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 48, 0, 56, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 44 + isNotFat, 8, 44 - isNotFat, 52, 4 - isNotFat, 12, fact);
                DrawPart(graphics, Skin, 44 + isNotFat, 8, 60 - isNotFat, 52, 4 - isNotFat, 12, fact);
                DrawPart(graphics, Skin, 48, 8, 32, 20, 8, 12, fact);
                DrawPart(graphics, Skin, 48, 8, 32, 36, 8, 12, fact);
                DrawPart(graphics, Skin, 56, 8, 52 - isNotFat, 20, 4 - isNotFat, 12, fact);
                DrawPart(graphics, Skin, 56, 8, 52 - isNotFat, 36, 4 - isNotFat, 12, fact);
                DrawPart(graphics, Skin, 48, 20, 28, 52, 4, 12, fact);
                DrawPart(graphics, Skin, 48, 20, 12, 52, 4, 12, fact);
                DrawPart(graphics, Skin, 52, 20, 12, 20, 4, 12, fact);
                DrawPart(graphics, Skin, 52, 20, 12, 36, 4, 12, fact);
            }
            else
            {
                Image mirroredSkin = MirrorImage(Skin);
                DrawPart(graphics, Skin, 0, 0, 0, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 0, 0, 32, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 2, 8, 40, 20, 4, 12, fact);
                DrawPart(graphics, Skin, 2, 20, 0, 20, 4, 12, fact);
                DrawPart(graphics, Skin, 16, 0, 8, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 16, 0, 40, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 12, 8, 44, 20, 4, 12, fact);
                DrawPart(graphics, Skin, 16, 8, 20, 20, 8, 12, fact);
                DrawPart(graphics, Skin, 16, 20, 4, 20, 4, 12, fact);
                DrawPart(graphics, mirroredSkin, 28, 8, 20, 20, -4, 12, fact);
                DrawPart(graphics, mirroredSkin, 24, 20, 60, 20, -4, 12, fact);
                DrawPart(graphics, Skin, 32, 0, 16, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 32, 0, 48, 8, 8, 8, fact);
                DrawPart(graphics, mirroredSkin, 38, 8, 24, 20, -4, 12, fact);
                DrawPart(graphics, mirroredSkin, 38, 20, 64, 20, -4, 12, fact);
                DrawPart(graphics, Skin, 48, 0, 24, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 48, 0, 56, 8, 8, 8, fact);
                DrawPart(graphics, Skin, 48, 8, 32, 20, 8, 12, fact);
                DrawPart(graphics, Skin, 56, 8, 52, 20, 4, 12, fact);
                DrawPart(graphics, Skin, 52, 20, 12, 20, 4, 12, fact);
                DrawPart(graphics, mirroredSkin, 48, 8, 12, 20, -4, 12, fact);
                DrawPart(graphics, mirroredSkin, 52, 20, 52, 20, -4, 12, fact);
                mirroredSkin.Dispose();
            }
            graphics.Dispose();
        }

        void DrawPart(Graphics g, Image origin, int startX, int startY, int partStartX, int partStartY, int partWidth, int partHeight, int factor) =>
            g.DrawImage(origin, startX * factor, startY * factor, new Rectangle(partStartX * factor, partStartY * factor, partWidth * factor, partHeight * factor), GraphicsUnit.Pixel);

        Image MirrorImage(Image original)
        {
            Image mirrored = (Image)original.Clone();
            mirrored.RotateFlip(RotateFlipType.RotateNoneFlipX);
            return mirrored;
        }

        Image UpscaleWithoutInterpolation(Image original, int factor)
        {
            if (factor > 1)
            {
                Bitmap result = new Bitmap(original.Width * factor, original.Height * factor);
                result.SetResolution(original.HorizontalResolution, original.VerticalResolution);
                Graphics g = Graphics.FromImage(result);
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                g.SmoothingMode = SmoothingMode.None;
                g.PixelOffsetMode = PixelOffsetMode.Half;
                g.DrawImage(original, new Rectangle(0, 0, result.Width, result.Height));
                g.Dispose();
                return result;
            }
            else return (Image)original.Clone();
        }

        private void LoadSkinButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog { Filter = "Изображение в формате png|*.png" };
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Stream reader = File.OpenRead(ofd.FileName);
                MemoryStream data = new MemoryStream();
                reader.CopyTo(data);
                data.Position = 0;
                Bitmap skin = new Bitmap(data);
                if (skin.Width <= 2048 && skin.Height <= 2048)
                {
                    Skin = skin;
                    hasSkin = true;
                    skinTooBigErrorProvider.Clear();
                }
                else skinTooBigErrorProvider.SetError(loadSkinButton, "Слишком большой размер скина! Не более 2048 пикселей");
                reader.Close();
            }
        }

        private Image _skin;
        bool skinNewFormat;
        Bitmap skinPreview;
        bool hasSkin;
        Image Skin
        {
            get => _skin;
            set
            {
                _skin?.Dispose();
                if ((_skin = value) == null)
                    checkBoxSlimSkin.Checked = checkBoxSlimSkin.Enabled = skinNewFormat = hasSkin = false;
                else
                {
                    checkBoxSlimSkin.Enabled = skinNewFormat = value.Width == value.Height;
                    GeneratePreviewImage();
                    UpdateSkinPreview();
                }
            }
        }

        private void ApplySkinButton_Click(object sender, System.EventArgs e)
        {
            if (hasSkin)
            {
                var mod = Mods.Find(m => m.ModName == "CalsaTo's mod about everything");
                if (mod != null)
                {
                    var jar = new ZipArchive(new FileStream(mod.FileName, FileMode.Open), ZipArchiveMode.Update);
                    var oldSkin = jar.GetEntry("CalsaTo/ModForEverything/textures/skin.png");
                    oldSkin?.Delete();
                    var newSkin = jar.CreateEntry("CalsaTo/ModForEverything/textures/skin.png");
                    var stream = newSkin.Open();
                    Skin.Save(stream, ImageFormat.Png);
                    stream.Close();
                    jar.Dispose();
                    Directory.CreateDirectory("config");
                    if (File.Exists("config/ModForEverything.cfg"))
                    {
                        string config = File.ReadAllText("config/ModForEverything.cfg");
                        if (checkBoxSlimSkin.Checked)
                            File.WriteAllText("config/ModForEverything.cfg", config.Replace("B:SlimSkin=false", "B:SlimSkin=true"));
                        else
                            File.WriteAllText("config/ModForEverything.cfg", config.Replace("B:SlimSkin=true", "B:SlimSkin=false"));
                    }
                    else File.WriteAllText("config/ModForEverything.cfg", $"general {{\n    B:SlimSkin={(checkBoxSlimSkin.Checked ? "true" : "false")}\n}}");
                }
            }
        }

        private void RemoveSkinButton_Click(object sender, System.EventArgs e)
        {
            Mod mod = Mods.Find(m => m.ModName == "CalsaTo's mod about everything");
            if (mod != null)
            {
                var jar = new ZipArchive(new FileStream(mod.FileName, FileMode.Open), ZipArchiveMode.Update);
                var oldSkin = jar.GetEntry("CalsaTo/ModForEverything/textures/skin.png");
                oldSkin?.Delete();
                jar.Dispose();
            }
            Skin = GetSkin();
        }

        private void UpdateSkinPreview(object sender, System.EventArgs e) => UpdateSkinPreview();

        void UpdateSkinPreview()
        {
            if (skinPreview != null)
            {
                skinPreviewPictureBox.Image?.Dispose();
                skinPreviewPictureBox.Image = UpscaleWithoutInterpolation(skinPreview, Math.Min(
                    skinPreviewPictureBox.Width / skinPreview.Width, skinPreviewPictureBox.Height / skinPreview.Height));
            }
        }
    }
}
