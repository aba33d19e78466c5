using System;
using System.Collections.Generic;
using System.IO;
using DemoEditor._3DS;

using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor
{
    /// <summary>
    /// Scene for 3DS files. The instance that DXEngine creates is named "Scene3D" and only loads
    /// files: its load3DS effect, called from an init part, reads a .3ds file into a new Scene3D
    /// named after the file and adds it to the timeline. Such a file scene draws its meshes through
    /// one of its cameras and lets effects change its meshes, lights and cameras.
    /// </summary>
    public class Scene3D : Scene
    {
        Device device;
        TrackBar owner;
        Loader3DS loader = null;
        /// <summary>
        /// Set by resetDevice; the next draw reads the file again onto the engine's device.
        /// </summary>
        bool needsReload = false;
        Vector3 currentViewPos = Vector3.Zero;
        List<MyMesh> meshes = new List<MyMesh>();
        List<MyLight> lights = new List<MyLight>();
        List<Camera> cameras = new List<Camera>();
        List<MyMaterial> materials = new List<MyMaterial>();

        public Device Device { get { return device; } }
        public List<MyMesh> Meshes { get { return meshes; } }
        public List<MyLight> Lights { get { return lights; } }
        public List<Camera> Cameras { get { return cameras; } }
        public List<MyMaterial> Materials { get { return materials; } }
        /// <summary>
        /// World position of the camera of the current draw; meshes pass it to their effects.
        /// </summary>
        public Vector3 CurrentViewPos { get { return currentViewPos; } }

        public Scene3D(Device deviceIn, TrackBar owner)
        {
            name = "Scene3D";
            device = deviceIn;
            this.owner = owner;
        }

        /// <summary>
        /// Dispatches by name. Parameter index 0 is the scene name and is not read here; the
        /// object name, where there is one, is parameter 1.
        /// </summary>
        public override void fx(string fxName, List<Parameter> parameters, double time, float deltaTime)
        {
            switch (fxName)
            {
                case "load3DS":
                    load3DS(parameters, time, deltaTime);
                    break;
                case "draw3DS":
                    draw3DS(parameters, time, deltaTime);
                    break;
                case "changeMesh":
                    changeMesh(parameters, time, deltaTime);
                    break;
                case "changeLight":
                    changeLight(parameters, time, deltaTime);
                    break;
                case "changeCamera":
                    changeCamera(parameters, time, deltaTime);
                    break;
                case "changeMeshParams":
                    changeMeshParams(parameters, time, deltaTime);
                    break;
                default:
                    Helper.verboseLine("Function " + fxName + " doesn't exist in " + GetType().Name);
                    break;
            }
        }

        #region Loading
        /// <summary>
        /// Parameter 1 is the file name under data\. The new scene is named exactly like that
        /// parameter, so effects reach it by giving the same name as their scene. A scene of that
        /// name that already exists is kept, so running the init parts again loads nothing twice.
        /// </summary>
        private void load3DS(List<Parameter> parameters, double time, float deltaTime)
        {
            string fileName = parameters[1].ValString;
            if (fileName == null || fileName == "") return;
            if (owner.getSceneForFunction(fileName) != null) return;

            Scene3D scene = new Scene3D(device, owner);
            scene.Name = fileName;
            if (scene.load(fileName))
                owner.addScene(scene);
        }

        /// <summary>
        /// Reads data\fileName through a new loader that is kept for reload. Returns false, after
        /// logging, when the file cannot be opened.
        /// </summary>
        public bool load(string fileName)
        {
            Stream stream = FileSystem.getStreamForFilename("data\\" + fileName);
            if (stream == null)
            {
                Helper.verboseLine("3DS file " + fileName + " not found");
                return false;
            }
            stream.Close();

            Helper.verboseLine("Loading 3DS scene " + fileName);
            loader = new Loader3DS(this);
            loader.load("data\\" + fileName);
            initMeshes();
            return true;
        }

        /// <summary>
        /// The loader leaves the effect name null and never calls init, so both are done here.
        /// </summary>
        private void initMeshes()
        {
            foreach (MyMesh mesh in meshes)
            {
                if (mesh.EffectName == null)
                    mesh.EffectName = "";
                mesh.init();
            }
        }

        /// <summary>
        /// Called by the loader before it reads the file again.
        /// </summary>
        public void resetAll()
        {
            releaseBuffers();
            meshes.Clear();
            lights.Clear();
            cameras.Clear();
            materials.Clear();
        }

        /// <summary>
        /// Reads the file again through the kept loader; a scene that loaded no file does nothing.
        /// </summary>
        public void reload()
        {
            if (loader == null) return;
            loader.reload();
            initMeshes();
        }

        /// <summary>
        /// Called before the device is reset. The index buffers live in the default pool and have
        /// to be released first; the scene is read again on the reset device at the next draw.
        /// </summary>
        public void resetDevice()
        {
            releaseBuffers();
            needsReload = true;
        }

        private void releaseBuffers()
        {
            foreach (MyMesh mesh in meshes)
            {
                if (mesh.IndexBuffer != null)
                    mesh.IndexBuffer.Dispose();
            }
        }
        #endregion

        #region Lookup
        public MyMesh getMeshByName(string name)
        {
            foreach (MyMesh mesh in meshes)
                if (mesh.Name == name) return mesh;
            return null;
        }

        public MyLight getLightByName(string name)
        {
            foreach (MyLight light in lights)
                if (light.Name == name) return light;
            return null;
        }

        public Camera getCameraByName(string name)
        {
            foreach (Camera camera in cameras)
                if (camera.Name == name) return camera;
            return null;
        }

        public MyMaterial getMaterialByName(string name)
        {
            foreach (MyMaterial material in materials)
                if (material.Name == name) return material;
            return null;
        }
        #endregion

        /// <summary>
        /// Called every frame before the parts render, so values that effects pin on nodes last
        /// one frame. Meshes and cameras are called through their own types, whose versions clear
        /// more than the node's.
        /// </summary>
        public void resetCustomAnimation()
        {
            foreach (MyMesh mesh in meshes)
                mesh.resetCustomAnimation();
            foreach (MyLight light in lights)
                light.resetCustomAnimation();
            foreach (Camera camera in cameras)
                camera.resetCustomAnimation();
        }

        /// <summary>
        /// Adds the maps the materials of the file use (the file itself is the load3DS
        /// parameter's). Texture names are added bare, as TextureManager looks them up under data\
        /// itself.
        /// </summary>
        public void addUsedFiles(List<string> usedFiles)
        {
            List<MyMaterial> all = new List<MyMaterial>(materials);
            foreach (MyMesh mesh in meshes)
                if (mesh.Material != null) all.Add(mesh.Material);
            foreach (MyMaterial material in all)
            {
                if (material.Texture0 != null) usedFiles.Add(material.Texture0.Name);
                if (material.ReflectionMap != null) usedFiles.Add(material.ReflectionMap.Name);
                if (material.BumpMap != null) usedFiles.Add(material.BumpMap.Name);
            }
        }

        #region Effects
        /// <summary>
        /// Draws every mesh at the part's time through the camera named in parameter 1. Parameter
        /// 2 names an effect that replaces the meshes' own; empty keeps them.
        /// </summary>
        private void draw3DS(List<Parameter> parameters, double time, float deltaTime)
        {
            if (needsReload)
            {
                needsReload = false;
                device = owner.DxEngine.Device;
                reload();
            }

            float t = (float)time;
            Camera camera = getCameraByName(parameters[1].ValString);
            if (camera == null)
            {
                Helper.verboseLine("draw3DS: camera \"" + parameters[1].ValString + "\" not found in " + name);
                return;
            }
            camera.setToDX(device, t);
            currentViewPos = camera.Position;

            for (int i = 0; i < lights.Count; i++)
            {
                lights[i].setToDX(device, i, t);
                device.EnableLight(i, true);
            }

            string effectOverwrite = parameters[2].ValString;
            if (effectOverwrite == null) effectOverwrite = "";
            foreach (MyMesh mesh in meshes)
                mesh.render(t, effectOverwrite, true, true);
        }

        /// <summary>
        /// Reads a bound float slot at the current time; an unbound slot keeps the given value.
        /// </summary>
        private static float boundFloat(Parameter p, double time, float deltaTime, float current)
        {
            if (p.Unbound) return current;
            return p.getFloatValue((float)time, deltaTime);
        }

        /// <summary>
        /// A bound texture slot sets the map it names; an empty name removes the map.
        /// </summary>
        private static MyTexture boundTexture(Parameter p, MyTexture current)
        {
            if (p.Unbound) return current;
            if (p.ValString == null || p.ValString == "") return null;
            return Helper.textureManager.getTextureByName(p.ValString);
        }

        /// <summary>
        /// Position slots: any bound component pins the position for this frame; unbound
        /// components keep their current values.
        /// </summary>
        private static bool boundVector(List<Parameter> parameters, int first, double time, float deltaTime, ref Vector3 v)
        {
            if (parameters[first].Unbound && parameters[first + 1].Unbound && parameters[first + 2].Unbound)
                return false;
            v = new Vector3(boundFloat(parameters[first], time, deltaTime, v.X),
                            boundFloat(parameters[first + 1], time, deltaTime, v.Y),
                            boundFloat(parameters[first + 2], time, deltaTime, v.Z));
            return true;
        }

        /// <summary>
        /// Writes the bound slots into the mesh named in parameter 1, in the order that
        /// MyMesh.setParameters reads them: 2 effect, 3 to 5 ambient, diffuse, specular, 6 to 8
        /// glossiness, shininess, opacity, 9 two-sided, 10 bump map, 11 reflection map, 12 to 19
        /// textures 0 to 7, 20 to 22 position. The material is the mesh's own copy.
        /// </summary>
        private void changeMesh(List<Parameter> parameters, double time, float deltaTime)
        {
            MyMesh mesh = getMeshByName(parameters[1].ValString);
            if (mesh == null) return;

            if (!parameters[2].Unbound) mesh.EffectName = parameters[2].ValString == null ? "" : parameters[2].ValString;

            MyMaterial m = mesh.Material;
            if (m != null)
            {
                if (!parameters[3].Unbound) m.Ambient = parameters[3].Color;
                if (!parameters[4].Unbound) m.Diffuse = parameters[4].Color;
                if (!parameters[5].Unbound) m.Specular = parameters[5].Color;
                m.Glossiness = boundFloat(parameters[6], time, deltaTime, m.Glossiness);
                m.Shininess = boundFloat(parameters[7], time, deltaTime, m.Shininess);
                m.Opacity = boundFloat(parameters[8], time, deltaTime, m.Opacity);
                if (!parameters[9].Unbound) m.TwoSided = parameters[9].getFloatValue((float)time, deltaTime) == 1.0f;
                m.BumpMap = boundTexture(parameters[10], m.BumpMap);
                m.ReflectionMap = boundTexture(parameters[11], m.ReflectionMap);
                m.Texture0 = boundTexture(parameters[12], m.Texture0);
                m.Texture1 = boundTexture(parameters[13], m.Texture1);
                m.Texture2 = boundTexture(parameters[14], m.Texture2);
                m.Texture3 = boundTexture(parameters[15], m.Texture3);
                m.Texture4 = boundTexture(parameters[16], m.Texture4);
                m.Texture5 = boundTexture(parameters[17], m.Texture5);
                m.Texture6 = boundTexture(parameters[18], m.Texture6);
                m.Texture7 = boundTexture(parameters[19], m.Texture7);
            }

            Vector3 pos = mesh.Position;
            if (boundVector(parameters, 20, time, deltaTime, ref pos))
                mesh.Position = pos;
        }

        /// <summary>
        /// Writes the bound slots into the light named in parameter 1, in the order of
        /// MyLight.setParameters: 2 colour, 3 multiplier, 4 falloff, 5 range, 6 spot 1 or 0, 7
        /// inner, 8 outer, 9 to 11 position, 12 to 14 target. A light with position or target keys
        /// takes those again when it is set on the device.
        /// </summary>
        private void changeLight(List<Parameter> parameters, double time, float deltaTime)
        {
            MyLight light = getLightByName(parameters[1].ValString);
            if (light == null) return;

            if (!parameters[2].Unbound) light.Color = parameters[2].Color;
            light.Multiplier = boundFloat(parameters[3], time, deltaTime, light.Multiplier);
            light.Falloff = boundFloat(parameters[4], time, deltaTime, light.Falloff);
            light.Range = boundFloat(parameters[5], time, deltaTime, light.Range);
            if (!parameters[6].Unbound) light.IsSpotlight = parameters[6].getFloatValue((float)time, deltaTime) == 1.0f;
            light.Inner = boundFloat(parameters[7], time, deltaTime, light.Inner);
            light.Outer = boundFloat(parameters[8], time, deltaTime, light.Outer);

            Vector3 v = light.Position;
            if (boundVector(parameters, 9, time, deltaTime, ref v))
                light.Position = v;
            v = light.Target;
            if (boundVector(parameters, 12, time, deltaTime, ref v))
                light.Target = v;
        }

        /// <summary>
        /// Writes the bound slots into the camera named in parameter 1, in the order of
        /// Camera.setParameters: 2 to 4 position, 5 to 7 target, 8 field of view, 9 roll, 10 near,
        /// 11 far. Position, target, field of view and roll stay pinned for this frame.
        /// </summary>
        private void changeCamera(List<Parameter> parameters, double time, float deltaTime)
        {
            Camera camera = getCameraByName(parameters[1].ValString);
            if (camera == null) return;

            Vector3 v = camera.Position;
            if (boundVector(parameters, 2, time, deltaTime, ref v))
                camera.Position = v;
            v = camera.Target;
            if (boundVector(parameters, 5, time, deltaTime, ref v))
                camera.Target = v;
            if (!parameters[8].Unbound) camera.FOV = parameters[8].getFloatValue((float)time, deltaTime);
            if (!parameters[9].Unbound) camera.Roll = parameters[9].getFloatValue((float)time, deltaTime);
            camera.Near = boundFloat(parameters[10], time, deltaTime, camera.Near);
            camera.Far = boundFloat(parameters[11], time, deltaTime, camera.Far);
        }

        /// <summary>
        /// Parameters from index 2 on are the mesh effect's own colour and float values. Each
        /// bound one is sampled at the current time into the mesh's overloaded parameters, which
        /// the mesh hands to its effect by name at every draw and keeps until changed again.
        /// </summary>
        private void changeMeshParams(List<Parameter> parameters, double time, float deltaTime)
        {
            MyMesh mesh = getMeshByName(parameters[1].ValString);
            if (mesh == null) return;

            for (int i = 2; i < parameters.Count; i++)
            {
                Parameter p = parameters[i];
                if (p.Unbound) continue;

                Parameter value;
                if (p.getSuperType() == (int)Parameter.PARAMSUPERTYPE.TYPE_COLOR)
                    value = new Parameter(p.Name, p.Color.R, p.Color.G, p.Color.B, p.Color.A);
                else if (p.getSuperType() == (int)Parameter.PARAMSUPERTYPE.TYPE_FLOAT)
                    value = new Parameter(p.Name, p.getFloatValue((float)time, deltaTime));
                else
                    continue;

                mesh.OverloadedParameters.RemoveAll(o => o.Name == p.Name);
                mesh.OverloadedParameters.Add(value);
            }
        }
        #endregion
    }
}
