/*
 * Contract for models exposing a readable and writable integer Id.
 */
namespace ProveConnect.Core.Service {
    public interface IDatabaseModel {
        int Id { get; set; }
    }
}
