namespace DALDAREL.Core.Base
{
  /// <summary>
  /// Interface specifying the behavior for a configurable component
  /// </summary>
  /// <typeparam name="DT"></typeparam>
  public interface IConfigurable<DT> : IInitable
  {
    /// <summary>
    /// Overload that takes the configuration to initialize with.
    /// </summary>
    void Initialize(DT config);
    /// <summary>
    /// The configuration this component was initialized with.
    /// </summary>
    DT Config { get; }
  }
}
