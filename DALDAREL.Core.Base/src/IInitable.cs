/*
 * Contract for objects with an explicit initialize and uninitialize lifecycle: two methods, an
 * IsInitialized flag and four EventHandler events named for the phases around each step.
 */
using System;

namespace DALDAREL.Core.Base
{
  /// <summary>
  /// Interface specifying the behavior for an initializable object
  /// </summary>
  public interface IInitable
  {

    #region Public Properties
    #region Events

    event EventHandler Initialized;

    event EventHandler Initializing;

    event EventHandler UnInitialized;

    event EventHandler UnInitializing;

    #endregion
    #endregion

    #region Public Methods
    #region Methods

    void Initialize();

    void UnInitialize();

    #endregion
    #endregion

    #region PROPERTIES
    #region Properties

    bool IsInitialized { get; }

    #endregion
    #endregion
  }
}
