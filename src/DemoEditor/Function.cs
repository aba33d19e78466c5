/*
 * A Function is one call on a scene within a timeline part. It holds an ordered list of
 * Parameters, draws itself and them in the track view, and passes clicks, hovers, drags and menu
 * toggles to the parameter under the point. It also saves and loads itself in binary form and runs
 * the call through the scene's fx. The drawing render overload records the rectangle that inside,
 * click and the header test read later. Parameter 0 holds a scene name that is looked up through
 * the TrackBar set by Owner, and for 3D scenes parameter 1 names the mesh, light or camera to work
 * on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using DemoEditor._3DS;

namespace DemoEditor {
    public class Function {
        string name;
        string sceneName;
        bool unfolded;
        /// <summary>
        /// Bounds from the last drawing render call; they stay zero until the function has been
        /// drawn once, and height includes the parameter rows.
        /// </summary>
        float left, top, width, height;
        List<Parameter> parameters = new List<Parameter>();
        /// <summary>
        /// Mode of the last drawing render; click only treats the top row as a fold toggle when
        /// this is true, because only then is a header row drawn.
        /// </summary>
        bool isShowingUnbound = true;
        bool showHighlighted;

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public string SceneName {
            get { return sceneName; }
            set { sceneName = value; }
        }

        public bool Unfolded {
            get { return unfolded; }
            set { unfolded = value; }
        }

        public string Hint {
            get { return hint; }
            set { hint = value; }
        }

        string hint;

        /// <summary>
        /// TrackBar used to look up scenes by name; clone copies it, and click,
        /// setSceneForParameters and setParametersFromTargetObject dereference it.
        /// </summary>
        TrackBar tb;

        public bool ShowHighlighted {
            get { return showHighlighted; }
            set { showHighlighted = value; }
        }

        public TrackBar Owner {
            set { tb = value; }
        }

        Part ownerPart;

        public Part OwnerPart {
            get { return ownerPart; }
            set { ownerPart = value; }
        }

        Graphics myGraph;

        public Function(string sceneName, string fctName) {
            this.SceneName = sceneName;
            this.Name = fctName;
        }

        /// <summary>
        /// Copies the folding, highlight and hint state and clones each parameter with the same
        /// translation map, so every parameter of the copy is built against one shared map.
        /// </summary>
        public Function clone(Dictionary<Parameter, Parameter> translation) {
            Function fct = new Function(this.SceneName, this.Name);
            fct.Owner = this.tb;
            fct.Unfolded = this.Unfolded;
            fct.ShowHighlighted = this.ShowHighlighted;
            fct.Hint = this.Hint;

            foreach (Parameter par in parameters) {
                fct.addParameter(par.clone(translation));
            }

            return fct;
        }

        /// <summary>
        /// Sets the back-link as well, so the parameter's OwnerFunction is always the function
        /// whose list holds it.
        /// </summary>
        public void addParameter(Parameter par) {
            parameters.Add(par);
            par.OwnerFunction = this;
        }

        /// <summary>
        /// Draws an optional header row, then the parameters stacked below it, and returns the
        /// total height. Example: with functionHeight 16 and two unfolded parameters of 20 each,
        /// realHeight goes 16, 36, 56 and the parameters start at top+16 and top+36.
        /// </summary>
        public float render(Graphics graphics, float left, float top, float width, bool isShowingUnbound) {
            this.left = left;
            this.top = top;
            this.width = width;
            Pen pen = null;

            this.isShowingUnbound = isShowingUnbound;

            float usedHeight;
            if (isShowingUnbound) {
                pen = new Pen(Brushes.Silver, 1);
                usedHeight = Configuration.functionHeight; // if this function shows no parameters, its height is just the line
                myGraph = graphics;
                if (usedHeight > 0 && width > 0) graphics.FillRectangle(Configuration.getBrushForColor(Color.LightSkyBlue), left, top, width, usedHeight);
                graphics.DrawRectangle(pen, left, top, width, usedHeight);

                // The current clip is saved so the name can be clipped to its own row and the
                // earlier clip restored afterwards.
                Region oldClip = new Region(graphics.VisibleClipBounds);

                // When a row is scrolled above the position bar, the clip starts at
                // heightPositionBar instead, so the name text is not painted over the bar.
                int calcTop = (int)top;
                if (calcTop < Configuration.heightPositionBar)
                    calcTop = (int)Configuration.heightPositionBar;

                Region rowClip = new Region(new Rectangle((int)left, calcTop, (int)width, (int)usedHeight));
                graphics.Clip = rowClip;
                rowClip.Dispose();

                FontFamily family = new FontFamily(Configuration.fontName);
                Font font = new Font(family, Configuration.fontHeightFunction, FontStyle.Italic, GraphicsUnit.Pixel);
                graphics.DrawString(Name, font, Brushes.Black, left, top);
                font.Dispose();
                family.Dispose();

                graphics.Clip = oldClip;
                oldClip.Dispose();
            } else {
                // In bound view there is no header row, so the parameters start at top and the
                // function adds no height of its own.
                usedHeight = 0;
            }


            height = usedHeight;
            float realHeight = usedHeight;

            float locTop = top;
            // Bound view ignores the fold flag, so all parameters are drawn there.
            if (unfolded || !isShowingUnbound) { // will always be unfolded if in Part view mode (show bound)
                foreach (Parameter par in parameters) {
                    // Each parameter starts below the row drawn just before it, with the header as
                    // the first such row.
                    locTop += usedHeight;
                    usedHeight = par.render(graphics, left, locTop, width, isShowingUnbound);
                    realHeight += usedHeight;
                }
            } else {
                // A folded function shows its parameter count, right-aligned against the right
                // edge of the header.
                if (parameters.Count > 0) {
                    StringFormat sfCountFormat = new StringFormat();
                    sfCountFormat.Alignment = StringAlignment.Far;
                    FontFamily family = new FontFamily(Configuration.fontName);
                    Font font = new Font(family, Configuration.fontHeightNumber, FontStyle.Regular, GraphicsUnit.Pixel);
                    graphics.DrawString("" + parameters.Count, font, Brushes.Black, left + width, top, sfCountFormat);
                    font.Dispose();
                    family.Dispose();
                    sfCountFormat.Dispose();
                }
            }

            if (isShowingUnbound) {
                if (this.ShowHighlighted) {
                    // One pixel is taken off the height so the bottom edge of the outline stays
                    // inside the rows that were drawn.
                    graphics.DrawRectangle(Pens.Red, left, top, width, realHeight - 1);
                }
                pen.Dispose();
            }

            height = realHeight;
            return realHeight;
        }

        /// <summary>
        /// Computes the same total as render without drawing anything, so the two must stay in
        /// step. A folded function in unbound view returns just functionHeight, and bound view
        /// returns only the sum of the parameter heights.
        /// </summary>
        public float getHeight(bool isShowingUnbound) {
            float usedHeight = Configuration.functionHeight;
            if (!isShowingUnbound) {
                usedHeight = 0;
            }

            if (unfolded || !isShowingUnbound) {
                foreach (Parameter par in parameters) {
                    usedHeight += par.getHeight(isShowingUnbound);
                }
            }
            
            return usedHeight;
        }

        /// <summary>
        /// All four edges count as inside.
        /// </summary>
        public bool inside(float x, float y) {
            if (left <= x && x <= left + width && top <= y && y <= top + height)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only the parameters are tested, so any point not over a parameter reports "function",
        /// even a point outside this function's bounds.
        /// </summary>
        public string getTypeAtPoint(float x, float y) {
            foreach (Parameter par in parameters) {
                if (par.inside(x, y))
                    return "parameter";
            }
            return "function";
        }

        public Parameter getParameterAtPoint(float x, float y) {
            foreach (Parameter par in parameters) {
                if (par.inside(x, y))
                    return par;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the shader-driven parameters of a mesh. Every Dynamic parameter is removed
        /// first so repeated clicks don't pile up copies, and the mesh's current list is appended
        /// with this function and tb as owners. If the mesh is not found, the dynamic parameters
        /// are removed and none are added.
        /// </summary>
        void showDynamicParameters() {
            Scene sceneRef = tb.getSceneByName(parameters[0].ValString);
            if (sceneRef == null) return;
            if (sceneRef.GetType().Name == "Scene3D") {
                parameters.RemoveAll(isParameterDynamic);
                MyMesh mesh = ((Scene3D)(sceneRef)).getMeshByName(parameters[1].ValString);
                if (mesh != null) {
                    List<Parameter> listPar = mesh.getHLSLParameters();
                    if (listPar != null) {
                        foreach (Parameter par in listPar) {
                            par.OwnerFunction = this;
                            par.Owner = tb;
                            this.parameters.Add(par);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pulls the target object's current values into the parameters first. A click in the
        /// header row of unbound view then toggles folding. Any other click inside the width goes
        /// to every parameter containing the point.
        /// </summary>
        public void click(float x, float y, Point screenCord, MouseButtons buttons, Keys modifiers) {
            setParametersFromTargetObject();

            if (left <= x && x <= left + width) {
                // The header test uses functionHeight rather than the stored height, so only the
                // top row folds and unfolds the function.
                if (top <= y && y <= top + Configuration.functionHeight && isShowingUnbound) {
                    this.Unfolded = !this.Unfolded;
                } else {
                    foreach (Parameter par in parameters) {
                        if (par.inside(x, y)) {
                            par.click(x, y, screenCord, buttons, modifiers);
                        }
                    }

                    // Scenes are reassigned after the parameters handle the click, so a scene name
                    // changed by that click takes effect at once.
                    setSceneForParameters();

                    if (this.Name == "changeMeshParams")
                        showDynamicParameters();
                }
            }
        }

        /// <summary>
        /// If parameter 0 names no known scene, the parameters keep whatever Scene they had before.
        /// </summary>
        public void setSceneForParameters() {
            Scene sceneRef = tb.getSceneByName(parameters[0].ValString);
            if (sceneRef != null) {
                for (int i = 0; i < this.parameters.Count; i++) {
                    parameters[i].Scene = sceneRef;
                }
            }
        }

        bool isParameterDynamic(Parameter p) {
            return p.Dynamic;
        }

        /// <summary>
        /// Chooses the target by function name and lets that mesh, light or camera write its values
        /// into this list. Other names, unknown objects and scenes whose runtime class is not named
        /// "Scene3D" leave the parameters unchanged.
        /// </summary>
        public void setParametersFromTargetObject() {
            Scene sceneRef = tb.getSceneByName(parameters[0].ValString);
            if (sceneRef == null) return;

            if (sceneRef.GetType().Name == "Scene3D") {
                switch (Name) {
                    case "changeMesh": {
                            MyMesh meshRef = ((Scene3D)(sceneRef)).getMeshByName(parameters[1].ValString);
                            if (meshRef != null) {
                                meshRef.setParameters(this.parameters);
                            }
                            break;
                        }
                    case "changeLight": {
                            MyLight lightRef = ((Scene3D)(sceneRef)).getLightByName(parameters[1].ValString);
                            if (lightRef != null) {
                                lightRef.setParameters(this.parameters);
                            }
                            break;
                        }
                    case "changeCamera": {
                            Camera camRef = ((Scene3D)(sceneRef)).getCameraByName(parameters[1].ValString);
                            if (camRef != null) {
                                camRef.setParameters(this.parameters);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Cleared on every call and then set to the containing parameter, the last one in list
        /// order if several overlap, for the drag calls that follow.
        /// </summary>
        public void moveInsidePart(float x, float y) {
            foundParameter = null;
            foreach (Parameter par in parameters) {
                if (par.inside(x, y)) {
                    par.moveInsidePart(x, y);
                    foundParameter = par;
                }
            }
        }

        Parameter foundParameter;

        /// <summary>
        /// Returns whether a parameter picked by the last moveInsidePart took the drag.
        /// </summary>
        public bool moveInsidePartMovement(float x, float y) {
            if (foundParameter != null) {
                foundParameter.moveInsidePartMovement(x, y);
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// The function's own hint is shown only when no parameter lies under the point.
        /// </summary>
        public void showHint(float x, float y) {
            bool foundInnerParameter = false;
            foreach (Parameter par in parameters) {
                if (par.inside(x, y)) {
                    par.showHint(x, y);
                    foundInnerParameter = true;
                }
            }
            if (!foundInnerParameter) {
                Form1.showTooltip(hint, (int)x, (int)y);
            }
        }

        public void clearAll() {
            foreach (Parameter par in parameters) {
                par.clearAll();
            }
            parameters.Clear();
        }

        /// <summary>
        /// Writes a "SceneName.Name" key, then the fold flag and the count, then every parameter in
        /// list order.
        /// </summary>
        public void saveToFile(BinaryWriter bw) {
            bw.Write(SceneName + "." + Name);
            bw.Write(this.Unfolded);
            // Dynamic parameters write no record, so they are left out of the count.
            bw.Write(this.parameters.Count - this.parameters.FindAll(isParameterDynamic).Count);
            foreach (Parameter par in parameters) {
                par.saveToFile(bw);
            }
        }

        /// <summary>
        /// Reading starts at the fold flag; the key string that saveToFile writes first is not read
        /// here.
        /// </summary>
        public void loadFromFile(BinaryReader br) {
            this.Unfolded = br.ReadBoolean();
            // The count in the file is compared and logged; the parameter list defined in code
            // decides which of the records read are kept.
            int paramsInFile = br.ReadInt32();
            if (paramsInFile != this.parameters.Count) {
                Helper.verboseLine("Function " + this.Name + " has different number of parameters (" + paramsInFile + " in file, " + this.parameters.Count + " in function definition)");
            }

            // Reads at most the stored count in list order, e.g. 3 in the file and 5 defined reads
            // only the first 3. If the file has more, the extra records are read and dropped.
            int paramsLeft = paramsInFile;
            foreach (Parameter par in parameters) {
                if (paramsLeft-- > 0)
                    par.loadFromFile(br);
            }
            while (paramsLeft-- > 0)
                new Parameter("", 0).loadFromFile(br);
        }

        /// <summary>
        /// The first parameter containing the point decides, and false is returned when there is
        /// none.
        /// </summary>
        public bool setCursor(float x, float y) {
            foreach (Parameter par in parameters) {
                if (par.inside(x, y))
                    return par.setCursor(x, y);
            }
            return false;
        }

        /// <summary>
        /// Runs the function at a point in time by passing its name and parameters to the scene's
        /// fx. The scene is found through the TrackBar given as the argument, not the stored field.
        /// A missing scene is logged and skipped, and an exception from fx is logged with the
        /// function name before it is thrown on.
        /// </summary>
        public void render(double timefrac, TrackBar tb, float deltaTime) {
            string scenename = parameters[0].ValString;
            Scene scene = tb.getSceneForFunction(scenename);
            if (scene == null) {
                Helper.verboseLine("Scene \"" + scenename + "\" not found");
                return;
            }

            try {
                scene.fx(Name, parameters, timefrac, deltaTime);
            } catch (Exception ex) {
                Helper.verboseLine("DX Exception " + ex.ToString() + " at " + ex.StackTrace);
                Helper.verbose("In function \"" + name + "\"");
                throw ex;
            }
        }

        /// <summary>
        /// Every parameter containing the point is toggled, not just the first.
        /// </summary>
        public void toggleBound(float x, float y) {
            foreach (Parameter par in parameters) {
                if (par.inside(x, y))
                    par.toggleBound(x, y);
            }
        }

        /// <summary>
        /// Sets the sample-and-hold type on every parameter under the point.
        /// </summary>
        public void setSampleHoldType(float x, float y, byte shType) {
            foreach (Parameter par in parameters) {
                if (par.inside(x, y))
                    par.SampleHoldType = shType;
            }
        }

        public void toggleHidden(float x, float y) {
            foreach (Parameter par in parameters) {
                if (par.inside(x, y))
                    par.toggleHidden(x, y);
            }
        }

        public void deselectAll() {
            foreach (Parameter par in parameters)
                par.Selected = false;
        }

        public void addUsedFiles(List<string> usedFiles) {
            foreach (Parameter par in parameters)
                par.addUsedFiles(usedFiles);
        }

        public void removeMidiConnection(int channel) {
            foreach (Parameter par in parameters)
                par.removeMidiConnection(channel);
        }

        public void promoteMIDIValue(int channel, float value) {
            foreach (Parameter par in parameters)
                par.promoteMIDIValue(channel, value);
        }

        public void dump() {
            Helper.verboseLine("   " + this.sceneName + "->" + Name);
            foreach (Parameter par in parameters) {
                par.dump();
            }
        }

        /// <summary>
        /// Returns the first parameter bound to the channel, or null if none is.
        /// </summary>
        public Parameter getParameterForMidiChannel(int channel) {
            foreach (Parameter par in parameters) {
                if (par.MidiChannelBound == channel) {
                    return par;
                }
            }
            return null;
        }

        public Parameter getParameterForID(int id) {
            foreach (Parameter par in parameters) {
                if (par.ID == id) {
                    return par;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves each stored ReferencedParamID into a parameter object through the track bar. A
        /// parameter whose ID is not found there gets whatever getParameterForID returns for a
        /// miss.
        /// </summary>
        public void setParamReferences(TrackBar tb) {
            foreach (Parameter par in parameters) {
                par.ReferencedParam = tb.getParameterForID(par.ReferencedParamID);
            }
        }

        /// <summary>
        /// Does the same lookup against a template library instead of the track bar.
        /// </summary>
        public void setParamReferences(TemplateLibrary tl) {
            foreach (Parameter par in parameters) {
                par.ReferencedParam = tl.getParameterForID(par.ReferencedParamID);
            }
        }

        /// <summary>
        /// Compares by reference, so an equal but separate parameter object is not counted as part
        /// of this function.
        /// </summary>
        public bool isParameterInPart(Parameter par) {
            foreach (Parameter p in parameters) {
                if (p == par) {
                    return true;
                }
            }
            return false;
        }

        public void translateReferences(Dictionary<Parameter, Parameter> translation) {
            foreach (Parameter par in parameters) {
                par.translateReferences(translation);
            }
        }

        public void generateIDs() {
            foreach (Parameter par in parameters) {
                par.generateIDs();
            }
        }

        /// <summary>
        /// Gives the bound parameter's value scaled to 0..1 within its range, e.g. Min 0, Max 10
        /// and ValFloat 2.5 give 0.25. Returns NaN when no parameter is bound to the channel.
        /// </summary>
        public float getMidiSliderValue(int channel) {
            foreach (Parameter par in parameters) {
                if (par.MidiChannelBound == channel) {
                    return (par.ValFloat - par.Min) / (par.Max - par.Min);
                }
            }

            return float.NaN;
        }
    }
}
