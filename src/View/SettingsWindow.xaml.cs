/*
 * Edits a settings entry made of an action from comboAction, a target file path, an image path and
 * two rich-text documents, and can show a caption and message passed to its constructor. The
 * choose buttons fill the path boxes from open-file dialogs, and the image dialog remembers its
 * folder in the application settings. OK closes the dialog with a true result only when the image
 * path names an existing file and, for action id 4, the target file is not one of the listed video
 * types. Reset returns every field to its empty state.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using Microsoft.Win32;
using Telerik.Windows.Controls.RichTextBoxUI;
using Elrivik.Model;
using Elrivik.Commands;
using MbmApi;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents;

namespace Elrivik.View
{
  public partial class SettingsWindow
  {
      /// <summary>
      /// Setting Poruka or Naslov after construction does not update the label or text box; only
      /// the two-argument constructor copies them there.
      /// </summary>
      private string _poruka;
      private string _naslov;

      public string Poruka
      {
          get { return _poruka; }
          set { _poruka = value; }
      }

      public string Naslov
      {
          get { return _naslov; }
          set { _naslov = value; }
      }

      public SettingsWindow()
      {
          InitializeComponent();
          // The custom menu builder is attached each time the editor gains focus.
          richTextBox1.GotFocus += new RoutedEventHandler(richTextBox1_GotFocus);         
      }

      public SettingsWindow(string naslov,string poruka)
      {
          InitializeComponent();
          richTextBox1.GotFocus += new RoutedEventHandler(richTextBox1_GotFocus);
          _poruka= poruka;
          _naslov = naslov;
          lblNaslov.Content = Naslov;
          txtPoruka.Text = Poruka;
      }

      private void richTextBox1_GotFocus(object sender, RoutedEventArgs e)
      {
          // This cast expects the editor's ContextMenu to be the Telerik type; only richTextBox1
          // gets the custom builder, and richTextBox2 keeps its own menu.
          var ctx = (Telerik.Windows.Controls.RichTextBoxUI.ContextMenu)richTextBox1.ContextMenu;
          ctx.ContentBuilder = new CustomMenuBuilder(this.richTextBox1);
      }

      private void btnOk_Click(object sender, RoutedEventArgs e)
      {
          // An empty or wrong path shows the hint, puts focus back on the box and leaves the
          // dialog open.
          if (!File.Exists(imagefiletextbox.Text))
          {
              MessageBox.Show(Elrivik.Resources.Prevod.Settings_ButtonChooseImage_Tooltip);
              imagefiletextbox.Focus();
              return;
          }

          // Lowercasing lets ".MP4" match; an empty file box gives an empty extension, which
          // matches no video type.
          string extension = System.IO.Path.GetExtension(filetextbox.Text).ToLowerInvariant();

          int id = ((ActionType)comboAction.SelectedItem).ActionId;
          string actionName = ((ActionType)comboAction.SelectedItem).Name;

          // Only action 4 refuses video files, warning with the action's name and keeping the
          // dialog open; any other action accepts any file.
          if (id==4)
          {
              if (extension == ".avi" || extension == ".mp4" || extension == ".mpg" || extension == ".mov" || extension == ".wmv" || extension == ".flv" || extension == ".3gp" || extension == ".mkv" || extension == ".asf")
              {
                  MessageBox.Show(Elrivik.Resources.Prevod.Upozorenje + " " + Elrivik.Resources.Prevod.Message_VideoFileChoosen + " - " + Elrivik.Resources.Prevod.Action_Action + " " + actionName);
              }
              else
              {
                  // Setting DialogResult closes a window shown with ShowDialog and hands the
                  // result to the caller.
                  this.DialogResult = true;
              }
          }
          else
          {
              this.DialogResult = true;
          }
      }

      private void btnCancel_Click(object sender, RoutedEventArgs e)
      {
          this.DialogResult = false;
      }

      private void btnChooseImage_Click(object sender, RoutedEventArgs e)
      {
          //open file dialog
          OpenFileDialog dlg = new OpenFileDialog();
          dlg.Filter = Elrivik.Resources.Prevod.OFD_FilterSlike;

          // The folder comes from the last successful image pick, if one was saved.
          if (Properties.Settings.Default.DefaultImagesFolder != string.Empty && Properties.Settings.Default.DefaultImagesFolder != null)
          {
              dlg.InitialDirectory = Properties.Settings.Default.DefaultImagesFolder;
          }

          bool? result = dlg.ShowDialog();

          // GetValueOrDefault is already false for null, so the HasValue check adds nothing.
          if (result.GetValueOrDefault() == true && result.HasValue)
          {
              // The folder of the chosen file is saved so the next image dialog opens there.
              Properties.Settings.Default.DefaultImagesFolder = System.IO.Path.GetDirectoryName(dlg.FileName);
              Properties.Settings.Default.Save();

              try
              {

                  imagefiletextbox.Text = dlg.FileName;

              }
              catch (Exception)
              {
                  MessageBox.Show(Elrivik.Resources.Prevod.Message_NeMoguDaUcitamSliku);
              }
          }
      }

      private void btnChooseFile_Click(object sender, RoutedEventArgs e)
      {
          //open file dialog
          OpenFileDialog dlg = new OpenFileDialog();
          // Unlike the image dialog, this one does not remember its folder.
          dlg.Filter = Elrivik.Resources.Prevod.OFD_FilterZvezda;

          bool? result = dlg.ShowDialog();

          if (result.GetValueOrDefault() == true && result.HasValue)
          {
              try
              {
                  filetextbox.Text = dlg.FileName;
              }
              catch (Exception)
              {
                  MessageBox.Show(Elrivik.Resources.Prevod.Message_MBKX_NeMoguDaOtvorim);
              }
          }
      }

      private void btnReset_Click(object sender, RoutedEventArgs e)
      {
          // Fresh RadDocument instances replace both editors' content, discarding any text typed
          // so far.
          comboAction.SelectedIndex = 0;
          filetextbox.Text = string.Empty;
          imagefiletextbox.Text = string.Empty;
          this.richTextBox1.Document = new RadDocument();
          this.richTextBox2.Document = new RadDocument();
      }

      private void comboAction_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
      }
  }
}
