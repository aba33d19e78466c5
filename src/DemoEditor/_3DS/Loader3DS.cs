/*
 * Reads a 3DS model file as a flat stream of chunks and turns it into meshes, lights, cameras,
 * materials and keyframe animation in the owning Scene3D. load calls parseChunk repeatedly until
 * the stream runs out. Container chunks are entered simply by not skipping their bodies, leaf
 * chunks consume their payload, and unrecognised chunks are jumped over by their length. Objects
 * being built sit in the temp fields until addWaitingNodes moves them into the scene, which
 * happens when a new object, material or keyframer block starts and at end of file. Lookups by
 * name for materials and animation nodes therefore see only objects already committed; the
 * keyframer pass then links nodes into a parent hierarchy and adds keys at frame times scaled to
 * 0..1.
 */
namespace DemoEditor._3DS
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using SlimDX;
    using System.Drawing;

    /// <summary>
    /// This class loads a 3DS file and stores all read nodes in its parent scene.
    /// </summary>
    internal class Loader3DS
    {

        /// <summary>
        /// Holds the path only after a load reached end of file, so reload does nothing until a
        /// full load has finished.
        /// </summary>
        string loadedFileName = "";

        /// <summary>
        /// Scene that receives every committed object and answers the name lookups for materials,
        /// meshes, cameras and lights.
        /// </summary>
        Scene3D owner;

        /// <summary>
        /// At most one pending object of each kind; these stay null until their creating chunk is
        /// read, and the chunks that fill them in assume that creating chunk came first.
        /// </summary>
        MyLight tempLight = null;
        MyMesh tempMesh = null;
        Camera tempCamera = null;
        MyMaterial tempMaterial = null;
        /// <summary>
        /// Scratch matrix for TriMeshTransformMatrix; it is converted here and then copied into the
        /// pending mesh.
        /// </summary>
        Matrix tempMatrix;

        /// <summary>
        /// Shared by NamedObject, MaterialName and NodeHeader: the most recent name read by any of
        /// them.
        /// </summary>
        string lastName;
        /// <summary>
        /// Set by a texture, reflection or bump map chunk so that the MaterialMapFileName child
        /// read next knows which material slot it fills.
        /// </summary>
        string lastMapType;

        /// <summary>
        /// Kind of the current keyframer node tag; it picks the scene list that NodeHeader searches
        /// and how the tracks are routed.
        /// </summary>
        ChunkID lastAnimationTarget;
        /// <summary>
        /// Scene object that the current keyframer node animates; it is null when the name lookup
        /// found nothing, and the tracks then still read their keys but store none.
        /// </summary>
        Node animationTarget;
        /// <summary>
        /// Target of the previous NodeHeader, which becomes the parent of a node whose hierarchy
        /// level is deeper.
        /// </summary>
        Node lastParsedNode = null;

        /// <summary>
        /// Frame range used to scale key frames to 0..1; until FrameInformation is read it is 0 to
        /// 100.
        /// </summary>
        long minFrame;
        long maxFrame = 100;

        /// <summary>
        /// Level of the previous keyframer node and, for each level, the parent that nodes at that
        /// level attach to.
        /// </summary>
        int lastHierarchyLevel = -1;
        Dictionary<int, Node> hierarchyDict = new Dictionary<int, Node>();

        public Loader3DS(Scene3D scene)
        {
            owner = scene;
        }

        /// <summary>
        /// Loads a 3DS file. All read objects will be stored in the parent scene.
        /// </summary>
        /// <param name="fileName">3DS file to be loaded</param>
        public void load(string fileName)
        {
            Stream fs = null;
            BinaryReader r = null;
            try
            {
                // If opening fails, the error goes to Helper.errorExit.
                fs = FileSystem.getStreamForFilename(fileName);
                r = new BinaryReader(fs);
            }
            catch (Exception)
            {
                Helper.errorExit("File " + fileName + " not found");
            }

            try
            {
                // Reading past the end throws EndOfStreamException, which is the normal way out:
                // the last pending objects are committed and the name is kept for reload. Any
                // other exception leaves loadedFileName unchanged, and finally closes the reader
                // on both paths.
                while (true)
                { parseChunk(r); }
            }
            catch (EndOfStreamException)
            { addWaitingNodes(); loadedFileName = fileName; }
            finally
            { r.Close(); }
        }

        /// <summary>
        /// Reloads last loaded 3DS file.
        /// </summary>
        public void reload()
        {
            if (loadedFileName == "") return;

            // Clears the scene first so that the second load does not add duplicates of every
            // object.
            owner.resetAll();
            load(loadedFileName);
        }

        /// <summary>
        /// Helper funktion to determine a frame time from the absolute 3DS frame number
        /// </summary>
        /// <param name="frameNumber">Absolute frame number</param>
        /// <returns>Float value between 0 and 1 denoting the frame time</returns>
        private float getFloatForFrame(long frameNumber)
        { return (float)(frameNumber - minFrame) / (float)(maxFrame - minFrame); }

        private byte readByte(BinaryReader r) { return r.ReadByte(); }

        #region Read handling

        private  short readShort(BinaryReader r) { return r.ReadInt16(); }

        private  ushort readUShort(BinaryReader r) { return r.ReadUInt16(); }

        /// <summary>
        /// Reads 4 bytes as a signed 32-bit value and widens it to long.
        /// </summary>
        private  long readLong(BinaryReader r) { return r.ReadInt32(); }

        private  uint readULong(BinaryReader r) { return r.ReadUInt32(); }

        private  float readFloat(BinaryReader r) { return r.ReadSingle(); }

        private  Vector2 readVector2(BinaryReader r) { return new Vector2(readFloat(r), readFloat(r)); }

        private  Vector3 readVector3(BinaryReader r)
        { return new Vector3(readFloat(r), readFloat(r), readFloat(r)); }

        /// <summary>
        /// Handle 3ds to directx coordinate system issue
        /// </summary>
        private  Vector3 read3DSVector3(BinaryReader r)
        {
            float x, y, z;
            x = readFloat(r);
            y = readFloat(r);
            z = readFloat(r);
            // Y and Z trade places, so the file vector (1, 2, 3) becomes (1, 3, 2); every
            // position, pivot and key read through this is converted the same way.
            return new Vector3(x, z, y);
        }

        /// <summary>
        /// Reads three floats and sets W to 1, which turns the point into homogeneous form.
        /// </summary>
        private  Vector4 readFakeVector4(BinaryReader r)
        {
            Vector4 v4;
            v4.X = readFloat(r);
            v4.Y = readFloat(r);
            v4.Z = readFloat(r);
            v4.W = 1.0f;

            return v4;
        }

        /// <summary>
        /// The file stores a 4x3 matrix as 12 floats, row by row; the missing fourth column is
        /// filled with 0, 0, 0, 1 so the result is an affine SlimDX matrix.
        /// </summary>
        private  Matrix readMatrix(BinaryReader r)
        {
            Matrix m;

            m.M11 = readFloat(r);
            m.M12 = readFloat(r);
            m.M13 = readFloat(r);
            m.M14 = 0.0f;

            m.M21 = readFloat(r);
            m.M22 = readFloat(r);
            m.M23 = readFloat(r);
            m.M24 = 0.0f;

            m.M31 = readFloat(r);
            m.M32 = readFloat(r);
            m.M33 = readFloat(r);
            m.M34 = 0.0f;

            // The fourth row read is the translation.
            m.M41 = readFloat(r);
            m.M42 = readFloat(r);
            m.M43 = readFloat(r);
            m.M44 = 1.0f;

            return m;
        }

        private  Color readColor(BinaryReader r)
        {
            // The colour sits in a nested chunk; its header is consumed here and its length is
            // ignored, because both formats have a fixed size.
            ChunkID t = readChunk(r);

            switch (t)
            {
                case ChunkID.FloatRGB:
                    // C# evaluates arguments left to right, so R, G and B are read in file order;
                    // a float of 0.5 becomes (int)127.5 = 127.
                    return Color.FromArgb((int)(readFloat(r) * 255.0f), (int)(readFloat(r) * 255.0f), (int)(readFloat(r) * 255.0f));
                case ChunkID.ByteRGB:
                    return Color.FromArgb(readByte(r), readByte(r), readByte(r));
            }

            // Any other subchunk is reported and Black is returned.
            Helper.errorExit("Unknown color chunk "+string.Format("{0:X4}",(ushort)t)+" found");
            return Color.Black;
        }

        /// <summary>
        /// Return percentage between 0 and 1
        /// </summary>
        private  float readPercentage(BinaryReader r)
        {
            // Like readColor, this consumes the nested chunk header itself.
            ChunkID t = readChunk(r);

            switch (t)
            {
                case ChunkID.FloatPercentage:
                    return readFloat(r);
                case ChunkID.IntPercentage:
                    // An integer percentage of 75 gives 0.75, the same scale as the float form.
                    return readShort(r) / 100.0f;
            }

            Helper.errorExit("Unknown percentage chunk " + string.Format("{0:X4}",(ushort)t) + " found");
            return 0.0f;
        }

        private  string readString(BinaryReader r)
        {
            // Reads characters up to and including the NUL terminator into a 255-slot buffer.
            int i = 0;
            char[] tmp = new char[255];

            do { tmp[i++] = r.ReadChar(); }
            while (tmp[i - 1] != '\0');

            // i counts the terminator, so the substring drops it; an empty string (only the NUL, i
            // == 1) returns null.
            return (i > 1) ? (new string(tmp)).Substring(0, i - 1) : null;
        }

        /// <summary>
        /// Reads a chunk ID and its leading length long.
        /// </summary>
        /// <param name="chunkLength">Variable that receives the chunk length.</param>      
        private  ChunkID readChunk(BinaryReader r, ref uint chunkLength)
        {
            ChunkID chunkID;

            // A chunk header is a 2-byte ID followed by a 4-byte length.
            chunkID = (ChunkID)readUShort(r);
            chunkLength = readULong(r);

            return chunkID;
        }

        private  ChunkID readChunk(BinaryReader r)
        {
            ChunkID chunkID;
            chunkID = (ChunkID)readUShort(r);
            // The length is read only to advance the stream past the header.
            readULong(r);

            return chunkID;
        }
        #endregion

        /// <summary>
        /// Add partially read nodes to Scene3D if they still waiting for their coordinates
        /// </summary>
        private void addWaitingNodes()
        {
            // Commits pending objects in the order mesh, light, camera, material; the mesh gets
            // commitToDX first, and each temp field is cleared so it is not added twice.
            if (tempMesh != null) { tempMesh.commitToDX(); owner.Meshes.Add(tempMesh); tempMesh = null; }
            if (tempLight != null) { owner.Lights.Add(tempLight); tempLight = null; }
            if (tempCamera != null) { owner.Cameras.Add(tempCamera); tempCamera = null; }
            if (tempMaterial != null) { owner.Materials.Add(tempMaterial); tempMaterial = null; }
        }

        private void parseChunk(BinaryReader r)
        {
            
            #region Read Chunk

            ushort i;
            int i1;

            uint chunkLength = 0;
            // Recorded before the header so the default case can seek from the header start by the
            // chunk length.
            long chunkStart = r.BaseStream.Position;
            ChunkID cid = readChunk(r, ref chunkLength);

            #endregion

             // Cases that return have read the whole payload they know about. Cases that break
             // read nothing and do not seek, so the next parseChunk call reads the first child of
             // that chunk and the nesting is flattened into one sequence.
             switch (cid)
            {
                #region Generic chunks
                // Scene-wide values the loader does not use are read and dropped to stay aligned
                // with the stream.
                case ChunkID.Version:
                    readULong(r);
                    return;
                // Container chunks: their children are parsed by the following calls.
                case ChunkID.ModelerData:
                    break;
                case ChunkID.MasterScale:
                    readFloat(r);
                    return;
                    #region Background handling, not implemented
                case ChunkID.BitmapBackground:
                    readString(r);
                    return;
                case ChunkID.UseBitmapBackground:
                    break;
                case ChunkID.SolidBackgroundColor:
                    break;
                case ChunkID.UseSolidBackgroundColor:
                    break;
                    #endregion
                // No payload is read here, so the colour child is parsed next and, being no case
                // of this switch, is skipped by default.
                case ChunkID.AmbientLight:
                    break;
                case ChunkID.ShadowMapSize:
                    readShort(r);
                    return;
                #endregion
                #region Object handling

                // A new object begins: the previous pending objects are committed, and the name is
                // kept for the object chunk that follows.
                case ChunkID.NamedObject:
                    addWaitingNodes();
                    lastName = readString(r);
                    return;
                case ChunkID.M3DMagic:
                    break;
                case ChunkID.ObjectTriMesh:
                    // Only creates the empty mesh; vertices, faces, material, texels and transform
                    // arrive in later child chunks.
                    tempMesh = new MyMesh(lastName,owner); tempMesh.Device = owner.Device;
                    return;
                case ChunkID.ObjectLight:

                    // Position first, then a nested colour chunk, read in argument order.
                    tempLight = new MyLight(lastName, read3DSVector3(r),readColor(r), owner);
                    tempLight.Device = owner.Device;
                    return;
                case ChunkID.ObjectCamera:
                    // Two positions and two floats are passed to the camera in file order.
                    tempCamera = new Camera(lastName, read3DSVector3(r), read3DSVector3(r),
                        readFloat(r),
                        readFloat(r), owner);
                    tempCamera.Device = owner.Device;
                    return;
                #region TriMesh data handling

                case ChunkID.TriMeshVertices:
                    // An unsigned 16-bit count followed by that many vectors, so at most 65535
                    // vertices per chunk.
                    i = readUShort(r);
                    for (int i2 = 0; i2 < i; i2++)
                        tempMesh.addVert(read3DSVector3(r));
                    return;
                case ChunkID.TriMeshFaces:
                    // Each face is three 16-bit vertex indices plus a flags word that is read and
                    // thrown away.
                    i = readUShort(r);
                    for (int i2 = 0; i2 < i; i2++)
                    {
                        tempMesh.addFace(readUShort(r), readUShort(r), readUShort(r));
                        readShort(r); // obsolete flags
                    }
                    return;
                case ChunkID.TriMeshMaterial:
                    // The material must already be in the scene, which holds when its Material
                    // block came earlier and was committed when the next block started.
                    string mat = readString(r);                  
                    MyMaterial m = owner.getMaterialByName(mat);
                    i = readUShort(r);
                    // A material that covers fewer faces than the mesh has is rejected; the face
                    // indices are then skipped, so one material applies to the whole mesh.
                    if (i < tempMesh.getFaceCount()) { Helper.errorExit("Multiple materials per mesh are not supported"); };
                    for (int i2 = 0; i2 < i; i2++)
                        readShort(r); //face indices of material
                    tempMesh.Material = m;
                    return;
                case ChunkID.TriMeshTextureVertices:
                    // V is negated, so the file texel (0.2, 0.3) is stored as (0.2, -0.3); the
                    // loop index is the vertex index.
                    i = readUShort(r);
                    for (int i2 = 0; i2 < i; i2++)
                        tempMesh.setVertTexel(i2,new Vector2(readFloat(r),-readFloat(r)));
                    return;
                case ChunkID.TriMeshSmooothingGroups:
                    // One 32-bit value is read for each face already added, so this chunk has to
                    // follow TriMeshFaces.
                    for (int i2 = 0; i2 < tempMesh.getFaceCount(); i2++)
                        tempMesh.setFaceSmoothGroup(i2,readLong(r));
                    return;
                case ChunkID.TriMeshTransformMatrix:
                    // need to invert the imported matrix to fit to DX coordinate system
                    tempMatrix = readMatrix(r);
                    tempMatrix.Invert();
                    // swap z,y rows
                    float t = tempMatrix.M21;
                    // Rows 2 and 3 are swapped, and then columns 2 and 3; applying the same y/z
                    // exchange on both sides keeps the transform consistent with vertices that
                    // read3DSVector3 has already converted.
                    tempMatrix.M21 = tempMatrix.M31;
                    tempMatrix.M31 = t;
                    t = tempMatrix.M22;
                    tempMatrix.M22 = tempMatrix.M32;
                    tempMatrix.M32 = t;
                    t = tempMatrix.M23;
                    tempMatrix.M23 = tempMatrix.M33;
                    tempMatrix.M33 = t;
                    t = tempMatrix.M24;
                    tempMatrix.M24 = tempMatrix.M34;
                    tempMatrix.M34 = t;
                    // switch ys and zs
                    t = tempMatrix.M12;
                    // Column swap, covering all four rows including the translation row, so a
                    // translation (tx, ty, tz) ends up as (tx, tz, ty).
                    tempMatrix.M12 = tempMatrix.M13;
                    tempMatrix.M13 = t;
                    t = tempMatrix.M22;
                    tempMatrix.M22 = tempMatrix.M23;
                    tempMatrix.M23 = t;
                    t = tempMatrix.M32;
                    tempMatrix.M32 = tempMatrix.M33;
                    tempMatrix.M33 = t;
                    t = tempMatrix.M42;
                    tempMatrix.M42 = tempMatrix.M43;
                    tempMatrix.M43 = t;
                   
                    tempMesh.Transformation = tempMatrix;
                    return;
                #endregion
                #region Light handling
                case ChunkID.LightInnerRange: //spot lights only
                    // These modifiers are only valid after ObjectLight has created the pending
                    // light.
                    tempLight.Falloff = readFloat(r);
                    return;
                case ChunkID.LightOuterRange:
                    tempLight.Range = readFloat(r);
                    return;
                case ChunkID.LightMultiplier:
                    tempLight.Multiplier = readFloat(r);
                    return;
                case ChunkID.SpotLight:

                    // Target position, then the inner and outer cone values, in file order.
                    tempLight.Target = read3DSVector3(r);
                    tempLight.Inner = readFloat(r);
                    tempLight.Outer = readFloat(r);

                    tempLight.IsSpotlight = true;
                    return;
                case ChunkID.LightOff:
                    break;
                #endregion
                #region Camera handling
                case ChunkID.CameraRange:                    
                    // Near and far distances for the pending camera from ObjectCamera.
                    tempCamera.Near = readFloat(r);
                    tempCamera.Far = readFloat(r);
                    return;
                #endregion
                #region Material handling
                case ChunkID.Material:
                    // Commits whatever was pending before this material's children are read.
                    addWaitingNodes();
                    break;
                case ChunkID.MaterialName:
                    lastName = readString(r);
                    // The material object is created only when its name arrives, so every later
                    // material chunk relies on MaterialName coming first.
                    tempMaterial = new MyMaterial(lastName);
                    return;
                case ChunkID.MaterialTwoSided:
                    // Flag chunks with no payload.
                    tempMaterial.TwoSided = true;
                    return;
                case ChunkID.MaterialFaceMap:
                    tempMaterial.EnvMapped = true;
                    return;
                case ChunkID.MaterialAmbient:
                    tempMaterial.Ambient = readColor(r);
                    return;
                case ChunkID.MaterialDiffuse:
                    tempMaterial.Diffuse = readColor(r);
                    return;
                case ChunkID.MaterialSpecular:
                    tempMaterial.Specular = readColor(r);
                    return;
                case ChunkID.MaterialGlossiness:
                    tempMaterial.Glossiness = readPercentage(r);
                    return;
                case ChunkID.MaterialShininess:
                    tempMaterial.Shininess = readPercentage(r);
                    return;
                case ChunkID.MaterialTransparency:
                    // The file stores transparency, so 30% transparency gives an opacity of 0.7.
                    tempMaterial.Opacity = 1.0f - readPercentage(r);
                    return;
                case ChunkID.MaterialTexMap:
                    // Map chunks only record their type and break, so the filename child is read
                    // next. Map types not listed here fall to default and are skipped whole, so
                    // their filename never reaches MaterialMapFileName.
                    lastMapType = "texture";
                    break;
                case ChunkID.MaterialReflectionMap:
                    lastMapType = "reflection";
                    break;
                case ChunkID.MaterialBumpMap:
                    lastMapType = "bumpmap";
                    break;

                case ChunkID.MaterialMapFileName:
                    // The texture is fetched by file name from the shared texture manager and put
                    // into the slot named by lastMapType; any other value of lastMapType drops it.
                    string filename = readString(r);

                    MyTexture texture = Helper.textureManager.getTextureByName(filename);

                    switch (lastMapType)
                    {
                        case "texture": tempMaterial.Texture0 = texture; break;
                        case "reflection": tempMaterial.ReflectionMap = texture; break;
                        case "bumpmap": tempMaterial.BumpMap = texture; break;                        
                    }
                    return;
                case ChunkID.MaterialBumpPercent:
                    // The bump amount is read and discarded.
                    readShort(r);
                    return;
                #endregion
                #region Keyframer handling

                case ChunkID.KeyframerData:
                    // Commits the last object and material so that NodeHeader can find every
                    // object by name.
                    addWaitingNodes();
                    break;
                case ChunkID.ObjectNodeTag:
                    // Each tag only records its kind and breaks, so the node's child chunks are
                    // parsed next.
                    lastAnimationTarget = cid;
                    break;
                case ChunkID.CameraNodeTag:
                    lastAnimationTarget = cid;
                    break;
                case ChunkID.TargetNodeTag:
                    lastAnimationTarget = cid;
                    break;
                case ChunkID.LightNodeTag:
                    lastAnimationTarget = cid;
                    break;
                case ChunkID.LightTargetNodeTag:
                    lastAnimationTarget = cid;
                    break;
                case ChunkID.SpotlightNodeTag:
                    lastAnimationTarget = cid;
                    break;
                case ChunkID.NodeID:
                    // The node ID is read and discarded.
                    readShort(r);
                    return;
                case ChunkID.NodeHeader:
                    // The name is resolved in the list that matches the tag; a camera target node
                    // looks up the camera of that name, and light target and spotlight nodes look
                    // up lights.
                    lastName = readString(r);

                    switch (lastAnimationTarget)
                    {
                        case ChunkID.ObjectNodeTag: animationTarget = owner.getMeshByName(lastName); break;
                        case ChunkID.CameraNodeTag: animationTarget = owner.getCameraByName(lastName); break;
                        case ChunkID.TargetNodeTag: animationTarget = owner.getCameraByName(lastName); break;
                        case ChunkID.LightNodeTag: animationTarget = owner.getLightByName(lastName); break;
                        case ChunkID.LightTargetNodeTag: animationTarget = owner.getLightByName(lastName); break;
                        case ChunkID.SpotlightNodeTag: animationTarget = owner.getLightByName(lastName); break;
                    };
                    
                    // Two flag words are skipped; the third short is the hierarchy level.
                    readShort(r); readShort(r);
                    i1 = readShort(r);
                    // Trace for levels -1, 0, 1, 0 with nodes A, B, C, D: A gets no parent; B is
                    // deeper than A, so its parent is A and level 0 maps to A; C's parent is B; D
                    // goes back to level 0 and gets A from the dictionary.
                    if (i1 > -1 )
                    {
                        if (i1 > lastHierarchyLevel)
                        {
                            if (animationTarget != null) animationTarget.Parent = lastParsedNode;
                            hierarchyDict[i1] = lastParsedNode;
                        }
                        else
                        {
                            if (animationTarget != null) animationTarget.Parent = hierarchyDict[i1];
                        }
                    }
                    lastHierarchyLevel = i1;
                    // Stored even when it is null, and then the next deeper node gets no parent.
                    lastParsedNode = animationTarget;
                    return;
                case ChunkID.NodePivot:
                    // The vector is read even without a target, so the stream stays aligned.
                    if (animationTarget != null)
                    { animationTarget.Pivot = read3DSVector3(r); } else { read3DSVector3(r); }
                    return;
                case ChunkID.FrameInformation:
                    // Keys are later scaled as (frame - minFrame) / (maxFrame - minFrame); with 0
                    // and 100, frame 25 becomes 0.25.
                    minFrame = readLong(r);
                    maxFrame = readLong(r);
                    return;
                case ChunkID.PositionTrack:
                    // Track header: a flags word and two 32-bit values are skipped, then a 16-bit
                    // key count is kept and another 16-bit word is skipped.
                    readShort(r); readULong(r); readULong(r);
                    i = readUShort(r);
                    readShort(r);

                    for (i1 = 0; i1 < i; i1++)
                    {
                        // Each key is a 16-bit frame number, a 32-bit value that is read and not
                        // used, and the data for the key.
                        short si = readShort(r);
                        uint eval = readULong(r);
                        Vector3 v = read3DSVector3(r);

                        if (animationTarget != null)
                        {
                            switch (lastAnimationTarget)
                            {
                                // Target tracks go to the owner's TargetAnimation; the cast holds
                                // because NodeHeader filled animationTarget from the camera or
                                // light list for these tags.
                                case ChunkID.TargetNodeTag:
                                    ((Camera)animationTarget).TargetAnimation.addKey(getFloatForFrame(si),v);
                                    break;
                                case ChunkID.LightTargetNodeTag:
                                    ((MyLight)animationTarget).TargetAnimation.addKey(getFloatForFrame(si),v);
                                    break;
                                default:

                                    // With one key the value is set as a fixed position and no
                                    // animation key is added; two or more keys build a position
                                    // animation.
                                    if (i > 1)
                                    {
                                        animationTarget.PositionAnimation.addKey(getFloatForFrame(si),v);
                                    }
                                    else
                                    {
                                        animationTarget.Position = v;
                                    }
                                    break;
                            }
                        }
                    }
                    return;
                case ChunkID.RotationTrack:
                    readShort(r); readULong(r); readULong(r);
                    i = readUShort(r);
                    readShort(r);
                    for (i1 = 0; i1 < i; i1++)
                    {
                        short si = readShort(r);
                        uint eval = readULong(r);
                        float a = readFloat(r);
                        Vector3 v = read3DSVector3(r);
                        if (animationTarget != null)
                        {
                            // Each rotation key is an angle followed by an axis, and both go into
                            // the key with its scaled frame time.
                            animationTarget.RotationAnimation.addKey(getFloatForFrame(si), v, a);
                        }
                    }
                    return;
                case ChunkID.ScaleTrack:
                    readShort(r); readULong(r); readULong(r);
                    i = readUShort(r);
                    readShort(r);
                    for (i1 = 0; i1 < i; i1++)
                    {
                        short si = readShort(r);
                        uint eval = readULong(r);
                        Vector3 v = read3DSVector3(r);
                        if (animationTarget != null)
                        {
                            // Scale keys are converted through the same y/z swap as positions.
                            animationTarget.ScaleAnimation.addKey(getFloatForFrame(si), v);
                        }                      
                    }
                    return;
                case ChunkID.FOVTrack:
                    readShort(r); readULong(r); readULong(r);
                    i = readUShort(r);
                    readShort(r);
                    for (i1 = 0; i1 < i; i1++)
                    {
                        short si = readShort(r);
                        uint eval = readULong(r);
                        float a = readFloat(r);
                        // FOV keys are read for every node but stored only for camera nodes.
                        if (animationTarget != null && lastAnimationTarget == ChunkID.CameraNodeTag)
                        {
                            ((Camera)animationTarget).FOVAnimation.addKey(getFloatForFrame(si), a);
                        }
                    }
                    return;
                case ChunkID.RollTrack:
                    readShort(r); readULong(r); readULong(r);
                    i = readUShort(r);
                    readShort(r);
                    for (i1 = 0; i1 < i; i1++)
                    {
                        short si = readShort(r);
                        uint eval = readULong(r);
                        float a = readFloat(r);
                        // Roll keys, like FOV keys, are stored only for camera nodes.
                        if (animationTarget != null && lastAnimationTarget == ChunkID.CameraNodeTag)
                        {
                            ((Camera)animationTarget).RollAnimation.addKey(getFloatForFrame(si), a);
                        }
                    }
                    return;
                #endregion
                #endregion

                // The chunk length counts from the header start, so this seek lands on the next
                // sibling and skips the payload and any children.
                default:
                    // Unknown chunk, seek ahead.
                    r.BaseStream.Position = chunkStart + chunkLength;
                    break;
            }

        }

    }
}
