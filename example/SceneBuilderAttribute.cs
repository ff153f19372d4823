using System;

namespace Example
{
	/// <summary>
	/// Marks a static, parameterless method that builds one scene's objects; Host.Boot finds it by
	/// reflection and registers it for that scene's build index.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class SceneBuilderAttribute : Attribute
	{
		public Scenes Scene { get; }

		public SceneBuilderAttribute(Scenes scene)
		{
			Scene = scene;
		}
	}
}
