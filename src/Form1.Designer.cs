using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace Minecraft_Launcher
{
    public partial class Form1 : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.UsernameTextBox = new System.Windows.Forms.TextBox();
            this.loginButton = new System.Windows.Forms.Button();
            this.Tabs = new System.Windows.Forms.TabControl();
            this.mainTab = new System.Windows.Forms.TabPage();
            this.ResetConfigCheckBox = new System.Windows.Forms.CheckBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.updateProgressBar = new System.Windows.Forms.ProgressBar();
            this.updateButton = new System.Windows.Forms.Button();
            this.UsernameLabel = new System.Windows.Forms.Label();
            this.modsTab = new System.Windows.Forms.TabPage();
            this.openButton = new System.Windows.Forms.Button();
            this.createButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.ModList = new System.Windows.Forms.CheckedListBox();
            this.skinTab = new System.Windows.Forms.TabPage();
            this.checkBoxSlimSkin = new System.Windows.Forms.CheckBox();
            this.skinPreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.removeSkinButton = new System.Windows.Forms.Button();
            this.applySkinButton = new System.Windows.Forms.Button();
            this.loadSkinButton = new System.Windows.Forms.Button();
            this.skinTooBigErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.Tabs.SuspendLayout();
            this.mainTab.SuspendLayout();
            this.modsTab.SuspendLayout();
            this.skinTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPreviewPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinTooBigErrorProvider)).BeginInit();
            this.SuspendLayout();
            // UsernameTextBox
            this.UsernameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UsernameTextBox.Location = new System.Drawing.Point(83, 9);
            this.UsernameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.UsernameTextBox.Name = "UsernameTextBox";
            this.UsernameTextBox.Size = new System.Drawing.Size(635, 29);
            this.UsernameTextBox.TabIndex = 0;
            this.UsernameTextBox.TextChanged += new System.EventHandler(this.UsernameTextBox_TextChanged);
            // loginButton
            this.loginButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.loginButton.Enabled = false;
            this.loginButton.Location = new System.Drawing.Point(213, 714);
            this.loginButton.Margin = new System.Windows.Forms.Padding(6);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(138, 42);
            this.loginButton.TabIndex = 1;
            this.loginButton.Text = "Войти";
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new System.EventHandler(this.LoginButton_Click);
            // Tabs
            this.Tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tabs.Controls.Add(this.mainTab);
            this.Tabs.Controls.Add(this.modsTab);
            this.Tabs.Controls.Add(this.skinTab);
            this.Tabs.Location = new System.Drawing.Point(22, 22);
            this.Tabs.Margin = new System.Windows.Forms.Padding(6);
            this.Tabs.Name = "Tabs";
            this.Tabs.SelectedIndex = 0;
            this.Tabs.Size = new System.Drawing.Size(735, 810);
            this.Tabs.TabIndex = 2;
            // mainTab
            this.mainTab.Controls.Add(this.ResetConfigCheckBox);
            this.mainTab.Controls.Add(this.statusLabel);
            this.mainTab.Controls.Add(this.updateProgressBar);
            this.mainTab.Controls.Add(this.updateButton);
            this.mainTab.Controls.Add(this.UsernameLabel);
            this.mainTab.Controls.Add(this.UsernameTextBox);
            this.mainTab.Controls.Add(this.loginButton);
            this.mainTab.Location = new System.Drawing.Point(4, 33);
            this.mainTab.Margin = new System.Windows.Forms.Padding(6);
            this.mainTab.Name = "mainTab";
            this.mainTab.Padding = new System.Windows.Forms.Padding(6);
            this.mainTab.Size = new System.Drawing.Size(727, 773);
            this.mainTab.TabIndex = 0;
            this.mainTab.Text = "Вход";
            this.mainTab.UseVisualStyleBackColor = true;
            // ResetConfigCheckBox
            this.ResetConfigCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ResetConfigCheckBox.AutoSize = true;
            this.ResetConfigCheckBox.Location = new System.Drawing.Point(510, 723);
            this.ResetConfigCheckBox.Margin = new System.Windows.Forms.Padding(6);
            this.ResetConfigCheckBox.Name = "ResetConfigCheckBox";
            this.ResetConfigCheckBox.Size = new System.Drawing.Size(185, 29);
            this.ResetConfigCheckBox.TabIndex = 6;
            this.ResetConfigCheckBox.Text = "Сброс настроек";
            this.ResetConfigCheckBox.UseVisualStyleBackColor = true;
            // statusLabel
            this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(9, 626);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(100, 25);
            this.statusLabel.TabIndex = 5;
            this.statusLabel.Text = "Проверка";
            this.statusLabel.Visible = false;
            // updateProgressBar
            this.updateProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.updateProgressBar.Location = new System.Drawing.Point(9, 654);
            this.updateProgressBar.Margin = new System.Windows.Forms.Padding(4);
            this.updateProgressBar.Name = "updateProgressBar";
            this.updateProgressBar.Size = new System.Drawing.Size(708, 50);
            this.updateProgressBar.TabIndex = 4;
            this.updateProgressBar.Visible = false;
            // updateButton
            this.updateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.updateButton.Location = new System.Drawing.Point(361, 714);
            this.updateButton.Margin = new System.Windows.Forms.Padding(6);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(138, 42);
            this.updateButton.TabIndex = 3;
            this.updateButton.Text = "Обновить";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // UsernameLabel
            this.UsernameLabel.AutoSize = true;
            this.UsernameLabel.Location = new System.Drawing.Point(13, 13);
            this.UsernameLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.UsernameLabel.Name = "UsernameLabel";
            this.UsernameLabel.Size = new System.Drawing.Size(60, 25);
            this.UsernameLabel.TabIndex = 2;
            this.UsernameLabel.Text = "Имя:";
            // modsTab
            this.modsTab.Controls.Add(this.openButton);
            this.modsTab.Controls.Add(this.createButton);
            this.modsTab.Controls.Add(this.applyButton);
            this.modsTab.Controls.Add(this.ModList);
            this.modsTab.Location = new System.Drawing.Point(4, 33);
            this.modsTab.Margin = new System.Windows.Forms.Padding(6);
            this.modsTab.Name = "modsTab";
            this.modsTab.Padding = new System.Windows.Forms.Padding(6);
            this.modsTab.Size = new System.Drawing.Size(727, 773);
            this.modsTab.TabIndex = 1;
            this.modsTab.Text = "Моды";
            this.modsTab.UseVisualStyleBackColor = true;
            // openButton
            this.openButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.openButton.Location = new System.Drawing.Point(484, 714);
            this.openButton.Margin = new System.Windows.Forms.Padding(6);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(237, 42);
            this.openButton.TabIndex = 3;
            this.openButton.Text = "Открыть файл сборки";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.OpenButton_Click);
            // createButton
            this.createButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.createButton.Location = new System.Drawing.Point(246, 714);
            this.createButton.Margin = new System.Windows.Forms.Padding(6);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(237, 42);
            this.createButton.TabIndex = 2;
            this.createButton.Text = "Создать файл сборки";
            this.createButton.UseVisualStyleBackColor = true;
            this.createButton.Click += new System.EventHandler(this.CreateButton_Click);
            // applyButton
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.applyButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.applyButton.Location = new System.Drawing.Point(6, 714);
            this.applyButton.Margin = new System.Windows.Forms.Padding(6);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(237, 42);
            this.applyButton.TabIndex = 1;
            this.applyButton.Text = "Применить";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // ModList
            this.ModList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ModList.CheckOnClick = true;
            this.ModList.FormattingEnabled = true;
            this.ModList.Location = new System.Drawing.Point(13, 13);
            this.ModList.Margin = new System.Windows.Forms.Padding(6);
            this.ModList.Name = "ModList";
            this.ModList.Size = new System.Drawing.Size(703, 654);
            this.ModList.TabIndex = 0;
            this.ModList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ModList_ItemCheck);
            // skinTab
            this.skinTab.Controls.Add(this.checkBoxSlimSkin);
            this.skinTab.Controls.Add(this.skinPreviewPictureBox);
            this.skinTab.Controls.Add(this.removeSkinButton);
            this.skinTab.Controls.Add(this.applySkinButton);
            this.skinTab.Controls.Add(this.loadSkinButton);
            this.skinTab.Location = new System.Drawing.Point(4, 33);
            this.skinTab.Margin = new System.Windows.Forms.Padding(6);
            this.skinTab.Name = "skinTab";
            this.skinTab.Size = new System.Drawing.Size(727, 773);
            this.skinTab.TabIndex = 2;
            this.skinTab.Text = "Скин";
            this.skinTab.UseVisualStyleBackColor = true;
            // checkBoxSlimSkin
            this.checkBoxSlimSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSlimSkin.AutoSize = true;
            this.checkBoxSlimSkin.Location = new System.Drawing.Point(6, 676);
            this.checkBoxSlimSkin.Name = "checkBoxSlimSkin";
            this.checkBoxSlimSkin.Size = new System.Drawing.Size(150, 29);
            this.checkBoxSlimSkin.TabIndex = 4;
            this.checkBoxSlimSkin.Text = "Тонкие руки";
            this.checkBoxSlimSkin.UseVisualStyleBackColor = true;
            this.checkBoxSlimSkin.CheckedChanged += new System.EventHandler(this.GeneratePreviewImage);
            // skinPreviewPictureBox
            this.skinPreviewPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinPreviewPictureBox.Location = new System.Drawing.Point(13, 13);
            this.skinPreviewPictureBox.Margin = new System.Windows.Forms.Padding(4);
            this.skinPreviewPictureBox.Name = "skinPreviewPictureBox";
            this.skinPreviewPictureBox.Size = new System.Drawing.Size(702, 656);
            this.skinPreviewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.skinPreviewPictureBox.TabIndex = 3;
            this.skinPreviewPictureBox.TabStop = false;
            this.skinPreviewPictureBox.SizeChanged += new System.EventHandler(this.UpdateSkinPreview);
            // removeSkinButton
            this.removeSkinButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeSkinButton.Location = new System.Drawing.Point(484, 714);
            this.removeSkinButton.Margin = new System.Windows.Forms.Padding(6);
            this.removeSkinButton.Name = "removeSkinButton";
            this.removeSkinButton.Size = new System.Drawing.Size(237, 42);
            this.removeSkinButton.TabIndex = 2;
            this.removeSkinButton.Text = "Удалить скин";
            this.removeSkinButton.UseVisualStyleBackColor = true;
            this.removeSkinButton.Click += new System.EventHandler(this.RemoveSkinButton_Click);
            // applySkinButton
            this.applySkinButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.applySkinButton.Location = new System.Drawing.Point(246, 714);
            this.applySkinButton.Margin = new System.Windows.Forms.Padding(6);
            this.applySkinButton.Name = "applySkinButton";
            this.applySkinButton.Size = new System.Drawing.Size(237, 42);
            this.applySkinButton.TabIndex = 1;
            this.applySkinButton.Text = "Применить";
            this.applySkinButton.UseVisualStyleBackColor = true;
            this.applySkinButton.Click += new System.EventHandler(this.ApplySkinButton_Click);
            // loadSkinButton
            this.loadSkinButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loadSkinButton.Location = new System.Drawing.Point(6, 714);
            this.loadSkinButton.Margin = new System.Windows.Forms.Padding(6);
            this.loadSkinButton.Name = "loadSkinButton";
            this.loadSkinButton.Size = new System.Drawing.Size(237, 42);
            this.loadSkinButton.TabIndex = 0;
            this.loadSkinButton.Text = "Выбрать скин";
            this.loadSkinButton.UseVisualStyleBackColor = true;
            this.loadSkinButton.Click += new System.EventHandler(this.LoadSkinButton_Click);
            // skinTooBigErrorProvider
            this.skinTooBigErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.skinTooBigErrorProvider.ContainerControl = this;
            // Form1
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 855);
            this.Controls.Add(this.Tabs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(796, 332);
            this.Name = "Form1";
            this.Text = "Minecraft by EllaTix";
            this.Tabs.ResumeLayout(false);
            this.mainTab.ResumeLayout(false);
            this.mainTab.PerformLayout();
            this.modsTab.ResumeLayout(false);
            this.skinTab.ResumeLayout(false);
            this.skinTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skinPreviewPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinTooBigErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox UsernameTextBox;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.TabControl Tabs;
        private System.Windows.Forms.TabPage mainTab;
        private System.Windows.Forms.TabPage modsTab;
        private System.Windows.Forms.Label UsernameLabel;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.CheckedListBox ModList;
        private System.Windows.Forms.TabPage skinTab;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.Button createButton;
        private System.Windows.Forms.ProgressBar updateProgressBar;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Button loadSkinButton;
        private System.Windows.Forms.Button applySkinButton;
        private System.Windows.Forms.Button removeSkinButton;
        private System.Windows.Forms.PictureBox skinPreviewPictureBox;
        private System.Windows.Forms.ErrorProvider skinTooBigErrorProvider;
        private System.Windows.Forms.CheckBox ResetConfigCheckBox;
        private System.Windows.Forms.CheckBox checkBoxSlimSkin;
    }
}
