/*
 * Declares saving a T as XML at a path and loading it back.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Services {
    public interface IXmlSerializerService {
        void Serialize<T>(T type, string path);

        T Deserialize<T>(string path);
    }
}
