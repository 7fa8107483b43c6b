/*
 * Keeps the saved window layouts of all forms in one lazily created shared instance, backed by a
 * JSON string in ResourceMgr. The constructor loads the list once, and PlaceForm applies a form's
 * stored layout. AddForm records a form's current layout in memory only, and SaveSettings, which
 * Dispose also calls, writes the list back. Entries are matched by form name, and the first match
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Family
{
    /// <summary>
    /// Единый класс для для сохранения результатов
    /// </summary>
    public class SizableForm : IDisposable
    {
        private static SizableForm _instance;

        private SizableForm()
        {
            ReadSettings();
        }

        public static SizableForm Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SizableForm();
                }

                return _instance;
            }
        }

        public List<FormLayoutModel> Layouts { get; set; }

        public void ReadSettings()
        {
            var settings = ResourceMgr.FormLayoutSettings;
            if (settings.IsNotEmpty()) Layouts = JsonConvert.DeserializeObject<List<FormLayoutModel>>(settings);
            else Layouts = new List<FormLayoutModel>();
        }

        public void SaveSettings()
        {
            ResourceMgr.FormLayoutSettings = JsonConvert.SerializeObject(Layouts);
            ResourceMgr.SaveProperties();
        }

    public void PlaceForm(System.Windows.Forms.Form form)
    {
        System.Drawing.Rectangle primaryScreen = System.Windows.Forms.Screen.FromControl(form).Bounds;
    
        var formLayout = Layouts
            .Where(f => f.FormName.IsEqualTo(form.Name))
            .FirstOrDefault();
    
        if (formLayout == null) return;
    
        // A maximized form gets only its state back; the stored position and size are skipped.
        if (formLayout.WindowState == System.Windows.Forms.FormWindowState.Maximized)
        {
            form.WindowState = formLayout.WindowState;
            return;
        }
    
        // The layout is applied only if the saved rectangle lies fully inside the screen now
        // showing the form and starts at non-negative coordinates. On a 1920x1080 screen at 0,0, a
        // layout at (100,50) sized 800x600 ends at 900,650 and is applied. The same size at
        // (1500,50) would reach 2300 and is ignored.
        if (formLayout.Location.X >= primaryScreen.Left &&
            formLayout.Location.Y >= primaryScreen.Top &&
            primaryScreen.Right >= formLayout.Location.X + formLayout.Size.Width &&
            primaryScreen.Bottom >= formLayout.Location.Y + formLayout.Size.Height &&
            formLayout.Location.X >= 0 &&
            formLayout.Location.Y >= 0)
        {
            form.Location = formLayout.Location;
            form.Size = formLayout.Size;
        }
    }



    public void AddForm(System.Windows.Forms.Form form)
    {
        bool isNewForm = false;
        var primaryScreenBounds = System.Windows.Forms.Screen.FromControl(form).Bounds;
    
        var formLayout = Layouts
            .Where(f => f.FormName.IsEqualTo(form.Name))
            .FirstOrDefault();
    
        // An unknown form gets a new entry appended, while a known entry is overwritten with the
        // form's current values.
        if (formLayout == null)
        {
            formLayout = new FormLayoutModel();
            isNewForm = true;
        }
        
        if (formLayout != null)
        {
            formLayout.WindowState = form.WindowState;
            formLayout.Location = form.Location;
            formLayout.Size = form.Size;
            formLayout.FormName = form.Name;
            formLayout.ProductName = Msg.ProductName.ToDB();
    
            if (isNewForm)
                Layouts.Add(formLayout);
        }
    }
    

        public void Dispose()
        {
            SaveSettings();
        }
    }
}
