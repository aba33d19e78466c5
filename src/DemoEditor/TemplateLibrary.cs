using System.Collections.Generic;
using System.Windows.Forms;

namespace DemoEditor
{
    /// <summary>
    /// Parts kept as templates ("Add to template library"); dragging one into a part adds clones
    /// of its functions there. Templates live for the session only (the .sqp holds none).
    /// </summary>
    public class TemplateLibrary
    {
        List<Part> templates = new List<Part>();

        public int count()
        {
            return templates.Count;
        }

        /// <summary>
        /// Stores a clone, so later edits of the part do not change the template, and lists it by
        /// name in the editor's Templates list at the same index.
        /// </summary>
        public void add(Part p)
        {
            Part t = p.clone();
            t.deselectAll();
            templates.Add(t);
            if (Program.MyForm != null)
            {
                foreach (Control c in Program.MyForm.Controls.Find("listBoxTemplates", true))
                {
                    ((ListBox)c).Items.Add(t.Name);
                }
            }
        }

        /// <summary>
        /// Adds clones of the template's functions to target; references between them point at
        /// the new clones (Part.clone). An index outside the list (e.g. -1 from IndexFromPoint)
        /// does nothing.
        /// </summary>
        public void copyToPart(Part target, int index)
        {
            if (index < 0 || index >= templates.Count)
            {
                return;
            }
            foreach (Function f in templates[index].clone().Functions)
            {
                target.addFunction(f);
            }
        }

        public Parameter getParameterForID(int id)
        {
            if (id < 0)
            {
                return null;
            }
            foreach (Part p in templates)
            {
                Parameter par = p.getParameterForID(id);
                if (par != null)
                {
                    return par;
                }
            }
            return null;
        }
    }
}
