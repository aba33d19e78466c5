/*
 * Keeps a registry of Direct3D textures, matched by name without regard to case, and mirrors it
 * into an optional ImageList of 72x72 thumbnails and a ListView whose item keys are the texture
 * names. The six-argument getTextureByName does the work behind the shorter overloads. It returns
 * a registered entry, loads the file under data\\ through FileSystem, or sets up a render-target
 * entry without loading anything. It then adds the entry, its thumbnail and its view item
 * together, so an item's image index equals its texture's position. Device must be set before any
 * load, and ImageList should be assigned before ListView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor
{
    class TextureManager
    {
        ////////////////////////////////////////////////////////////
        // Attributes

        // Registered Textures
        List<_3DS.MyTexture> textures = new List<_3DS.MyTexture>();
        /// <summary>
        /// Returns the live list, so changes made by callers alter the registry directly and can
        /// break its alignment with the view items.
        /// </summary>
        public List<_3DS.MyTexture> Textures
        {
            get { return textures; }
        }

        // Image list for display
        ImageList imageList;
        public ImageList ImageList
        {
            // Every assigned list gets 72 by 72 thumbnails; assigning null throws here, because
            // ImageSize is set on the value.
            set
            {
                imageList = value;
                imageList.ImageSize = new Size(72, 72);
            }
        }

        // List View
        ListView listView;
        public ListView ListView
        {
            set
            {
                listView = value;

                // Without an image list one is created here so the view always has a
                // LargeImageList; an ImageList assigned later is stored but not attached to this
                // view.
                if (imageList == null)
                    ImageList = new ImageList();

                // No sorting keeps items in insertion order, which the position-based lookups in
                // refresh, getNameForIndex and getIndexForName depend on.
                listView.Sorting = SortOrder.None;
                listView.LargeImageList = imageList;

            }
        }

        // Direct3D Device
        Device device;
        public SlimDX.Direct3D9.Device Device
        {
            get { return device; }
            set { device = value; }
        }


        ////////////////////////////////////////////////////////////
        // Destructor

        ~TextureManager()
        {
            // Runs when the object is finalized and clears the Texture reference of every
            // registered entry.
            Helper.verboseLine("destroying texture manager");

            for (int i = 0; i < textures.Count; ++i)
                textures[i].Texture = null;
        }

        ////////////////////////////////////////////////////////////
        private void deleteTextureByName(string name)
        {
            // Every name match, compared without case, is dropped from the registry, and the view
            // item is removed by the name exactly as given.
            for (int i = 0; i < textures.Count; ++i)
            {
                if (textures[i].Name.ToLower() == name.ToLower())
                {
                    textures[i].Texture = null;
                    textures.RemoveAt(i);
                    listView.Items.RemoveByKey(name);
                }
            }
        }

        public _3DS.MyTexture getTextureByName(string name)
        {
            // Plain lookup-or-load: not a render target, no size, no reload, no floating point
            // flag.
            return getTextureByName(name, false, 0, 0);
        }

        public _3DS.MyTexture getTextureByName(string name, bool isRTS, int width, int height)
        {
            return getTextureByName(name, isRTS, width, height, false);
        }

        public _3DS.MyTexture getTextureByName(string name, bool isRTS, int width, int height, bool reload)
        {
            return getTextureByName(name, isRTS, width, height, reload, false);
        }

        /// <summary>
        /// Lookup only: it never loads, returns the first match compared without case, and gives
        /// null for a null or empty name.
        /// </summary>
        public _3DS.MyTexture findTextureByName(string name)
        {
            if (name == null || name == "")
                return null;

            for (int i = 0; i < textures.Count; ++i)
            {
                if (textures[i].Name.ToLower() == name.ToLower())
                {
                    return textures[i];
                }
            }

            return null;
        }


        public _3DS.MyTexture getTextureByName(string name, bool isRTS, int width, int height, bool reload, bool floatingPointFormat)
        {
            // An empty name gives null and leaves the registry unchanged.
            if (name == "")
                return null;

            // Texture exists already?
            _3DS.MyTexture retTexture = null;
            // Without reload the first match is returned at once; with reload the loop keeps
            // going, and the last match is refilled in place so holders of that object see the new
            // data.
            for (int i = 0; i < textures.Count; ++i)
            {
                if (textures[i].Name.ToLower() == name.ToLower())
                {
                    if (!reload)
                    {
                        return textures[i];
                    }
                    else
                        retTexture = textures[i];
                }
            }

            Helper.verboseLine("Loading texture " + name);

            // Load image from file
            if (retTexture == null)
                retTexture = new _3DS.MyTexture();

            System.IO.Stream stream = null;
            if (!isRTS)
            {
                stream = FileSystem.getStreamForFilename("data\\" + name);
                FileSystem.getOffsetForFilename("data\\" + name);
                // Rewinds before decoding because the stream may already have been read or
                // positioned. A missing file gives no stream, and the load below then fails like
                // any other file that cannot be read.
                if (stream != null) stream.Seek(0, System.IO.SeekOrigin.Begin);
                try
                {
                    // Clearing first means a failed reload leaves the existing entry with no
                    // texture, while a failed first load registers nothing and returns null.
                    retTexture.Texture = null;
                    retTexture.Texture = SlimDX.Direct3D9.Texture.FromStream(device, stream);
                    Helper.verboseLine("   success");
                }
                catch (Exception e)
                {
                    Helper.verboseLine("Couldn't load texture " + name);
                    Helper.verboseLine("Msg: " + e.Message + "\r\n" + e.StackTrace);
                    return null;
                }
                retTexture.IsRTS = false;
                // The size comes from mip level 0 of the loaded texture; the caller's width and
                // height are used only for render targets.
                using (Surface level0 = retTexture.Texture.GetSurfaceLevel(0))
                {
                    retTexture.Width = level0.Description.Width;
                    retTexture.Height = level0.Description.Height;
                }
            }
            else
            {
                // Render-target entries get no Texture here; only the flag and the caller's size
                // are set.
                retTexture.IsRTS = true;
                retTexture.Width = width;
                retTexture.Height = height;
            }


            retTexture.Name = name;
            retTexture.IsFloatingPoint = floatingPointFormat;
            retTexture.init();

            // refresh internal texture lists
            if (!reload)
            {
                textures.Add(retTexture);

                if (!isRTS)
                {
                    if (imageList != null)
                    {
                        // The same stream is rewound again to decode the thumbnail; the image and
                        // the view item are added together, so item index textures.Count - 1
                        // points at this image.
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        imageList.Images.Add(Image.FromStream(stream));
                    }

                    if (listView != null)
                        listView.Items.Add(name, name, textures.Count - 1);
                }
                else
                {
                    // A render target shows a placeholder read from RTS_Dummy.jpg, resolved
                    // against the current working directory.
                    if (imageList != null)
                        imageList.Images.Add(Image.FromFile("RTS_Dummy.jpg"));

                    if (listView != null)
                        listView.Items.Add(name, name, textures.Count - 1);
                }
            }
            else
            {
                // A reload adds nothing, so only the reference-count labels are redrawn.
                refresh();
            }

            return retTexture;
        }

        public _3DS.MyTexture addRTSTexture(int width, int height, string name, bool floatingPointFormat)
        {
            _3DS.MyTexture t = null;
            // For a new name this lookup registers an entry with the requested size, so the sizes
            // below match; it returns null only for an empty name.
            t = getTextureByName(name, true, width, height, false, floatingPointFormat);

            if (t != null)
            {
                // An entry of another size, for example one registered at 512x512 and now
                // requested at 1024x1024, is deleted so a new render target is built below.
                if (t.Width != width || t.Height != height)
                {
                    Helper.verboseLine("RTS texture has wrong size, needs to be reallocated");
                    deleteTextureByName(name);
                    t = null;
                }
            }

            // Reached after that deletion or when the lookup gave null.
            if (t == null)
            {
                t = new _3DS.MyTexture();
                // One mip level in the default pool, G32R32F for the floating point flag and
                // A8R8G8B8 otherwise, as MyTexture.init chooses.
                t.Texture = new SlimDX.Direct3D9.Texture(device, width, height, 1, SlimDX.Direct3D9.Usage.RenderTarget, floatingPointFormat ? SlimDX.Direct3D9.Format.G32R32F : SlimDX.Direct3D9.Format.A8R8G8B8, SlimDX.Direct3D9.Pool.Default);
                t.IsFloatingPoint = floatingPointFormat;
                if (t.Texture == null)
                    Helper.errorExit("Couldn't allocate render target");

                t.Name = name;

                textures.Add(t);
                if (imageList != null)
                    imageList.Images.Add(Image.FromFile("RTS_Dummy.jpg"));
                if (listView != null)
                    listView.Items.Add(name, name, textures.Count - 1);
            }

            // update texture properties
            t.Width = width;
            t.Height = height;
            t.IsRTS = true;

            return t;
        }

        public string getNameForIndex(int index)
        {
            // An out-of-range index or a missing view gives an empty string; otherwise the item
            // key, which is the name as first registered.
            if (listView == null || index < 0 || index >= listView.Items.Count)
                return "";

            if (listView != null)
                return listView.Items[index].Name;
            else
                return "";
        }

        /// <summary>
        /// Gives the view position of the key, which equals the registry position while the two
        /// stay aligned; an empty name or a missing view gives -1.
        /// </summary>
        public int getIndexForName(string name)
        {
            if (name == "")
                return -1;

            if (listView != null)
                return listView.Items.IndexOfKey(name);
            else
                return -1;
        }

        public void refresh()
        {
            if (listView == null)
                return;

            // iterate through textures and show their reference counts
            int index = 0;
            // Walks the view items by position, one per registered texture, and finds each item's
            // texture through the position of its key, so the view must hold at least as many
            // items as the registry. For example, "rock.jpg" with a reference count of 3 becomes
            // "rock.jpg (3)".
            for (int i = 0; i < textures.Count; ++i)
            {
                listView.Items[index].Text = listView.Items[index].Name + " (" + textures[listView.Items.IndexOfKey(listView.Items[index].Name)].getRefCount() + ")";
                ++index;
            }
            listView.Refresh();
        }

        public void reloadTextures()
        {
            // Each entry is refilled in place with its stored kind, size and floating point flag;
            // files are read from disk again, render-target entries load nothing, and refresh runs
            // once per entry.
            for (int i = 0; i < textures.Count; ++i)
            {
                getTextureByName(textures[i].Name, textures[i].IsRTS, textures[i].Width, textures[i].Height, true, textures[i].IsFloatingPoint);
            }
        }

    }
}
