/*
 * Base scene holding a name, "Scene" by default, and a virtual fx hook whose default version only
 * writes a warning to the log.
 */
using System.Collections.Generic;

using SlimDX;
using SlimDX.Direct3D9;

namespace DemoEditor
{
    public class Scene
    {
        protected string name = "Scene";
        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        /// <summary>
        /// Every argument is ignored here; only an override gives fx real behaviour.
        /// </summary>
        public virtual void fx(string fxName, List<Parameter> parameters, double time, float deltaTime)
        {
            Helper.verboseLine("Calling Scene::fx ==> you shouldn't do this ;-)");
        }
    }
}
