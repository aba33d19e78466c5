/*
 * A triangle mesh node in a 3D scene. Its geometry is built up with addVert/addFace and the
 * per-index setters. init then measures the bounding radius around the node position, and
 * commitToDX works out normals and fills the Direct3D vertex and index buffers, which render
 * needs. render sets the stream, material, effect parameters and instancing state, then draws, and
 * afterwards restores alpha blending and stream frequency. Other members copy material and
 * position into an editor parameter list, and turn movement between roll calls into an accumulated
 * rotation. name, position, device, children and the rotation come from the Node base.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor._3DS
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class MyMesh : Node
    {
        public List<Vert> Verts { get { return verts; } }
        public VertexBuffer VertexBuffer { get { return vertexBuffer; } }
        public IndexBuffer IndexBuffer { get { return indexBuffer; } }
        /// <summary>
        /// Stores value.clone() rather than the object passed in; assigning null throws because
        /// clone is called on it.
        /// </summary>
        public MyMaterial Material { get { return material; } set { material = value.clone(); } }
        public string EffectName { get { return effectName; } set { effectName = value; } }
        public Scene3D Owner { get { return owner; } }
        public float Radius { get { return radius; } }
        public List<Parameter> OverloadedParameters { get { return overloadedParameters; } }

        List<Face> faces = new List<Face>();
        List<Vert> verts = new List<Vert>();
        MyMaterial material;
        string effectName;
        VertexBuffer vertexBuffer;
        IndexBuffer indexBuffer;
        /// <summary>
        /// Cached result of getKatamariSize; 0 means "not computed yet" and resetCustomAnimation
        /// sets it back to 0.
        /// </summary>
        float tempKatamariSize;
        float radius;
        /// <summary>
        /// Rotation built up step by step by roll and copied into RotationMatrix.
        /// </summary>
        Matrix localKatamariRotation = Matrix.Identity;
        /// <summary>
        /// Position at the last roll (or init), used to measure how far the mesh moved.
        /// </summary>
        Vector3 lastPosition;
        List<Parameter> overloadedParameters = new List<Parameter>(); // parameters for special in-game effects like flickering lamps, etc.

        public MyMesh(string name, Scene3D owner)
        {
            this.name = name;
            this.owner = owner;
        }
        /// <summary>
        /// Indices are ushort, matching the 16-bit index buffer built in commitToDX, so a mesh can
        /// address at most 65536 vertices.
        /// </summary>
        public void addFace(ushort v0, ushort v1, ushort v2)
        {
            Face face = new Face();
            face.v0 = v0; face.v1 = v1; face.v2 = v2;
            faces.Add(face);
        }
        public void addVert(Vector3 pos)
        {
            Vert vert = new Vert();
            // Only the position is set here; normal, color and texel are filled in later by index
            // through the set* methods.
            vert.pos = new Vector3(pos.X, pos.Y, pos.Z);
            verts.Add(vert);
        }
        public int getFaceCount()
        {
            return faces.Count;
        }
        public int getVertCount()
        {
            return verts.Count;
        }
        public void setVertNormal(int vertIndex, Vector3 normal)
        {
            // Indexes at or past the end of the list go to Helper.errorExit; the same check guards
            // the other per-index setters.
            if (vertIndex >= verts.Count)
                Helper.errorExit("VertIndex " + vertIndex + " is not valid in mesh " + this.Name);
            verts[vertIndex].normal = normal;
        }
        public void setVertColor(int vertIndex, Color color)
        {
            if (vertIndex >= verts.Count)
                Helper.errorExit("VertIndex " + vertIndex + " is not valid in mesh " + this.Name);
            verts[vertIndex].color = color;
        }
        public void setVertTexel(int vertIndex, Vector2 tex)
        {
            if (vertIndex >= verts.Count)
                Helper.errorExit("VertIndex " + vertIndex + " is not valid in mesh " + this.Name);
            verts[vertIndex].tex = tex;
        }
        public void setFaceSmoothGroup(int faceIndex, long smoothGroup)
        {
            if (faceIndex >= faces.Count)
                Helper.errorExit("FaceIndex " + faceIndex + " is not valid in mesh " + this.Name);
            faces[faceIndex].smoothGroup = smoothGroup;
        }
        /// <summary>
        /// Each face normal is cross(v2−v0, v1−v0) and is not normalized, so larger triangles weigh
        /// more in the vertex sums. For v0=(0,0,0), v1=(1,0,0), v2=(0,1,0) it is (0,0,−1).
        /// Smoothing groups are not consulted: every face touching a vertex adds to it.
        /// </summary>
        void calcNormals()
        {
            // reset the normals
            for (int i = 0; i < faces.Count; i++)
                faces[i].normal = Vector3.Zero;
            // The reset is needed because normals are summed with +=. Without it, a second
            // commitToDX would add onto the old sums.
            for (int i = 0; i < verts.Count; i++)
                verts[i].normal = Vector3.Zero;

            // cumulate facenormals to calculate vertex normals
            for (int i = 0; i < faces.Count; i++)
            {

                // Out-of-range indexes only produce a log line here.
                if ((faces[i].v0 < 0) || (faces[i].v0 >= verts.Count))
                    Helper.verboseLine("face " + i + " index0 " + faces[i].v0 + " out of range");
                if ((faces[i].v1 < 0) || (faces[i].v1 >= verts.Count))
                    Helper.verboseLine("face " + i + " index1 " + faces[i].v1 + " out of range");
                if ((faces[i].v2 < 0) || (faces[i].v2 >= verts.Count))
                    Helper.verboseLine("face " + i + " index2 " + faces[i].v2 + " out of range");
                faces[i].normal = Vector3.Cross(
                    verts[faces[i].v2].pos - verts[faces[i].v0].pos,
                    verts[faces[i].v1].pos - verts[faces[i].v0].pos);
                // Each vertex collects the normals of all faces that use it; normalizing
                // afterwards turns the sum into an averaged direction.
                verts[faces[i].v0].normal += faces[i].normal;
                verts[faces[i].v1].normal += faces[i].normal;
                verts[faces[i].v2].normal += faces[i].normal;
            }

            // graphics lib wants the normalized normals
            for (int i = 0; i < verts.Count; i++)
                verts[i].normal.Normalize();
        }
        /// <summary>
        /// Radius is the largest distance from the node position to any vertex position. With
        /// position (0,0,0) and vertices (3,4,0) and (1,0,0) it is 5. It must run after the
        /// vertices and position are set.
        /// </summary>
        public void init()
        {
            // calc radius of bounding circle
            radius = 0;
            foreach (Vert vert in verts)
            {
                float r = (vert.pos - position).Length();
                if (r > radius)
                    radius = r;
            }
            // Seeding lastPosition here means the first roll after init sees zero travel.
            lastPosition = position;
        }
        public void commitToDX()
        {
            // Empty geometry or a missing device ends in Helper.errorExit before any buffer is
            // created.
            if (faces == null || faces.Count == 0)
                Helper.errorExit("Mesh " + this.name + ": faces=null");
            if (verts == null || verts.Count == 0)
                Helper.errorExit("Mesh " + this.name + ": verts=null");
            if (device == null)
                Helper.errorExit("Mesh " + this.name + ": device=null");

            // calc normals
            calcNormals();

            // create vertexbuffer
            vertexBuffer = new VertexBuffer(device, PositionNormalTexturedVertex.SizeBytes * verts.Count, Usage.WriteOnly, VertexFormat.None, Pool.Managed);
            // Locking with offset 0 and size 0 covers the whole buffer. Vertices are written in
            // list order, so face indices address them directly; vertex colors are not written.
            DataStream buffer = vertexBuffer.Lock(0, 0, LockFlags.None);

            for (int i = 0; i < verts.Count; i++)
            {
                buffer.Write(new PositionNormalTexturedVertex(device, verts[i].pos, verts[i].normal, verts[i].tex));
            }
            vertexBuffer.Unlock();

            // Size is in bytes: 2 bytes × 3 indices × faces, so 100 faces need 600 bytes. The
            // final true asks for 16-bit indices.
            indexBuffer = new IndexBuffer(device, 2 * faces.Count * 3, Usage.WriteOnly, Pool.Default, true); // 2 bytes per index, 3 indices per face
            buffer = indexBuffer.Lock(0, 0, LockFlags.None);
            for (int i = 0; i < faces.Count; i++)
            {
                // Each ushort Write puts 2 bytes, matching the 16-bit index format.
                buffer.Write(faces[i].v0);
                buffer.Write(faces[i].v1);
                buffer.Write(faces[i].v2);
            }
            indexBuffer.Unlock();
        }
        public void dump()
        {
            base.dump();
            Helper.verboseLine("   " + verts.Count + " verts");
            Helper.verboseLine("   " + faces.Count + " faces");
            if (material != null)
                Helper.verboseLine("   material \"" + material.Name + "\"");
            else
                Helper.verboseLine("   material NULL");
            Helper.verboseLine("   effect \"" + effectName + "\"");
            rotationAnimation.dump();
        }
        public void render(float time, string effectOverwrite, bool withHierarchy, bool loadMaterial)
        {
            // Convenience overload with no effect passed in and a single instance.
            render(time, effectOverwrite, withHierarchy, loadMaterial, null, 1);
        }
        public void render(float time, string effectOverwrite, bool withHierarchy, bool loadMaterial, MyEffect myEffect, int numberInstances)
        {
            // A fully transparent material skips all setup and drawing, so no device state is
            // changed.
            if (material != null && material.Opacity == 0.0)
                return;

            // With at most one instance, stream 0 gets frequency 1 and the plain declaration. With
            // more, stream 0 is marked IndexedData repeated numberInstances times and the
            // instanced declaration is used.
            if (numberInstances <= 1)
            {
                device.SetStreamSourceFrequency(0, 1, default(StreamSource));
                device.VertexDeclaration = PositionNormalTexturedVertex.VertexDeclaration;
            }
            else
            {
                device.SetStreamSourceFrequency(0, numberInstances | (int)StreamSource.IndexedData, default(StreamSource));
                device.VertexDeclaration = PositionNormalTexturedVertex.VertexDeclarationInstanced;
            }
            device.SetStreamSource(0, VertexBuffer, 0, PositionNormalTexturedVertex.SizeBytes);
            device.Indices = IndexBuffer;

            Effect effect = (myEffect != null) ? myEffect.Effect : null;
            // Material textures and values are only loaded when asked for; otherwise whatever
            // material is already on the device is used.
            if (loadMaterial)
            {
                if (material != null)
                {
                    if (material.Opacity == 0.0)
                        return;
                    material.loadInDX(device);
                }
                else
                    Helper.verboseLine("mesh.render: Mesh " + name + " has no material set");
            }

            // A passed effect is used as it is. Otherwise effectOverwrite takes precedence over
            // effectName, and an empty string means none. If the name finds no effect, the mesh is
            // drawn without an effect.
            if (effect == null)
            {
                if (effectOverwrite != "")
                {
                    myEffect = Helper.getEffectByName(effectOverwrite);
                    if (myEffect != null)
                        effect = myEffect.Effect;
                }
                else
                {
                    if (effectName != "")
                    {
                        myEffect = Helper.getEffectByName(effectName);
                        if (myEffect != null)
                            effect = myEffect.Effect;
                    }
                }
            }

            // The world transform is set before either drawing path, so both the effect and the
            // fixed-function draw use it.
            device.SetTransform(TransformState.World, getTransformation(time));

            if (effect != null)
            {
                // The matrices are read back from the device and multiplied World×View×Projection,
                // so the world transform is applied first.
                myEffect.SetValue("worldViewProjection", device.GetTransform(TransformState.World) * device.GetTransform(TransformState.View) * device.GetTransform(TransformState.Projection));
                myEffect.SetValue("worldMatrix", device.GetTransform(TransformState.World));
                myEffect.SetValue("time", time);
                // Without loadMaterial, the effect only receives the matrices and time.
                if (loadMaterial)
                {
                    if (material != null)
                    {
                        if (material.Texture0 != null)
                            myEffect.SetValue("texture0", material.Texture0.Texture);
                        if (material.Texture1 != null)
                            myEffect.SetValue("texture1", material.Texture1.Texture);
                        if (material.Texture2 != null)
                            myEffect.SetValue("texture2", material.Texture2.Texture);
                        if (material.BumpMap != null)
                            myEffect.SetValue("bumpmap", material.BumpMap.Texture);
                        if (material.Texture4 != null)
                            myEffect.SetValue("texture4", material.Texture4.Texture);
                        if (material.Texture5 != null)
                            myEffect.SetValue("texture5", material.Texture5.Texture);
                        myEffect.SetValue("ambient", material.Ambient);
                        myEffect.SetValue("diffuse", material.Diffuse);
                        myEffect.SetValue("specular", material.Specular);
                        myEffect.SetValue("glossiness", material.Glossiness);
                        myEffect.SetValue("shininess", material.Shininess);
                    }
                    // Only the first light of the owning scene is passed to the effect.
                    if (owner.Lights.Count > 0)
                    {
                        myEffect.SetValue("g_LightPos", new Vector4(owner.Lights[0].Position.X, owner.Lights[0].Position.Y, owner.Lights[0].Position.Z, 1.0f));
                        myEffect.SetValue("lightViewProjection", owner.Lights[0].getViewProjection(time));
                    }
                    myEffect.SetValue("viewPos", new Vector4(owner.CurrentViewPos.X, owner.CurrentViewPos.Y, owner.CurrentViewPos.Z, 1.0f));

                    // Overloaded parameters are set after the material values, so one with the
                    // same name as a material parameter replaces it for this draw.
                    foreach (Parameter p in overloadedParameters)
                    {
                        switch (p.getSuperType())
                        {
                            case (int)Parameter.PARAMSUPERTYPE.TYPE_COLOR:
                                myEffect.SetValue(p.Name, p.Color); break;
                            case (int)Parameter.PARAMSUPERTYPE.TYPE_FLOAT:
                                myEffect.SetValue(p.Name, p.ValFloat); break;
                            case (int)Parameter.PARAMSUPERTYPE.TYPE_TEXTURE:
                                // Texture parameters hold a texture name that is resolved through
                                // the texture manager on every draw.
                                myEffect.SetValue(p.Name, Helper.textureManager.getTextureByName(p.ValString).Texture); break;
                        }
                    }
                }

                // The effect file must define a technique named "tester".
                effect.Technique = "tester";
                // Begin returns the pass count. The alpha-blend and color-write states are set
                // after each BeginPass, so they win over the states that pass sets.
                int passes = effect.Begin(FX.None);
                for (int i = 0; i < passes; ++i)
                {
                    effect.BeginPass(i);
                    device.SetRenderState(RenderState.AlphaBlendEnable, Helper.AlphaEnable);
                    device.SetRenderState<ColorWriteEnable>(RenderState.ColorWriteEnable, ColorWriteEnable.All);

                    // Draws a triangle list over vertices 0..vertCount−1, starting at index 0,
                    // with one primitive per face.
                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList,
                        0, 0, getVertCount(), 0, getFaceCount());
                    effect.EndPass();
                }
                effect.End();
            }
            else
            {
                // Without an effect, the same draw runs through the fixed-function pipeline.
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList,
                            0, 0, getVertCount(), 0, getFaceCount());
            }
            // Afterwards alpha blending is switched back on and stream 0 is reset to frequency 1,
            // so later draws are not instanced.
            device.SetRenderState(RenderState.AlphaBlendEnable, true);
            device.SetStreamSourceFrequency(0, 1, default(StreamSource));
        }

        /// <summary>
        /// Fills an editor parameter list by fixed position: 2 is the effect name, 3–9 are material
        /// values, 10–19 are texture names and 20–22 are the position. Entries whose Unbound flag
        /// is false keep their values, and so do texture slots whose texture is null. The list
        /// needs at least 23 entries and material must be non-null.
        /// </summary>
        public void setParameters(List<Parameter> parameters)
        {
            if (parameters[2].Unbound == true)
                parameters[2].ValString = effectName;

            if (parameters[3].Unbound == true)
                parameters[3].Color = material.Ambient;
            if (parameters[4].Unbound == true)
                parameters[4].Color = material.Diffuse;
            if (parameters[5].Unbound == true)
                parameters[5].Color = material.Specular;
            if (parameters[6].Unbound == true)
                parameters[6].ValFloat = material.Glossiness;
            if (parameters[7].Unbound == true)
                parameters[7].ValFloat = material.Shininess;
            if (parameters[8].Unbound == true)
                parameters[8].ValFloat = material.Opacity;
            if (parameters[9].Unbound == true)
                parameters[9].ValFloat = material.TwoSided ? 1.0f : 0.0f;
            if (parameters[10].Unbound == true && material.BumpMap != null)
                parameters[10].ValString = material.BumpMap.Name;
            if (parameters[11].Unbound == true && material.ReflectionMap != null)
                parameters[11].ValString = material.ReflectionMap.Name;
            if (parameters[12].Unbound == true && material.Texture0 != null)
                parameters[12].ValString = material.Texture0.Name;
            if (parameters[13].Unbound == true && material.Texture1 != null)
                parameters[13].ValString = material.Texture1.Name;
            if (parameters[14].Unbound == true && material.Texture2 != null)
                parameters[14].ValString = material.Texture2.Name;
            if (parameters[15].Unbound == true && material.Texture3 != null)
                parameters[15].ValString = material.Texture3.Name;
            if (parameters[16].Unbound == true && material.Texture4 != null)
                parameters[16].ValString = material.Texture4.Name;
            if (parameters[17].Unbound == true && material.Texture5 != null)
                parameters[17].ValString = material.Texture5.Name;
            if (parameters[18].Unbound == true && material.Texture6 != null)
                parameters[18].ValString = material.Texture6.Name;
            if (parameters[19].Unbound == true && material.Texture7 != null)
                parameters[19].ValString = material.Texture7.Name;

            // 20..22 (position.xyz) gets updated when correspondig objects checkbox is set
            if (parameters[20].Unbound == true && parameters[21].Unbound == true && parameters[22].Unbound == true)
            {
                parameters[20].ValFloat = position.X;
                parameters[21].ValFloat = position.Y;
                parameters[22].ValFloat = position.Z;
            }
        }

        public void resetCustomAnimation()
        {
            // Clearing the cached size makes the next getKatamariSize recompute it.
            base.resetCustomAnimation();
            tempKatamariSize = 0;
        }
        /// <summary>
        /// Size is the cube root of the summed cubed radii of this mesh and its direct children. A
        /// radius 2 mesh with one radius 1 child gives (8+1)^0.3333 ≈ 2.08. Every child must be a
        /// MyMesh or the foreach cast throws.
        /// </summary>
        public float getKatamariSize()
        {
            // The cached value is reused while positive; a size of 0 is worked out again on every
            // call.
            if (tempKatamariSize > 0)
                return tempKatamariSize;
            float vol = this.Radius * this.Radius * this.Radius;
            foreach (MyMesh o in children)
                vol += o.Radius * o.Radius * o.Radius;
            tempKatamariSize = (float)Math.Pow(vol, 0.3333);

            return tempKatamariSize;
        }

        public void roll(float factor)
        {
            Vector3 vecTraveled = lastPosition - position;
            // Angle = factor × 4 / size / π × distance moved. Factor 1, size 2 and a distance of π
            // give 2 radians.
            float angleStepRad = (float)(factor * 4.0 / getKatamariSize() / Math.PI * vecTraveled.Length());
            // The axis is perpendicular to the movement and the vertical. Zero or purely vertical
            // movement gives a zero axis, and no rotation is applied.
            Vector3 rollAxis = Vector3.Cross(vecTraveled, new Vector3(0, -1, 0));
            if (rollAxis.Length() > 0.0f)
            {
                localKatamariRotation = localKatamariRotation * Matrix.RotationAxis(rollAxis, angleStepRad);
                this.RotationMatrix = localKatamariRotation;
            }

            // Updated even when no rotation happened, so the next step measures only new movement.
            lastPosition = position;
        }
        /// <summary>
        /// Returns the effect's editor parameters, or null when the effect name is empty, no effect
        /// has that name, or the effect has no "color"/"single" parameters.
        /// </summary>
        public List<Parameter> getHLSLParameters()
        {
            if (effectName != "")
            {
                MyEffect myEffect = Helper.getEffectByName(effectName);
                if (myEffect == null)
                    return null;
                else
                    return myEffect.getParameters();
            }
            else
                return null;
        }
    }
}
