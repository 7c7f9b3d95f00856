using System;

namespace Spine {
	/// <summary>
	/// Loads an atlas texture as a platform specific texture object for the specified atlas page and path.
	/// A texture must implement <see cref="System.IDisposable"/> to dispose the texture when the skeleton is disposed.
	/// </summary>
	public interface TextureLoader {
		void Load (AtlasPage page, String path);

		/// <summary>
		/// Object is System.Object here, so any texture type can be passed back.
		/// </summary>
		void Unload (Object texture);
	}
}
