/*
 * Base for tests that use the shared engine: each test gets its own data folder through
 * QUALETRO_DATA and an engine reset on start and on dispose, which then deletes the folder.
 * Parallel runs are off for the assembly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Qualetro.Tests
{
    /// Each test starts from an empty engine and its own temp data folder (Application.persistentDataPath).
    public abstract class EngineTest : IDisposable
    {
        /// <summary>
        /// A fresh GUID folder under the temp path for each test instance.
        /// </summary>
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "qualetro-tests", Guid.NewGuid().ToString("N"));

        protected EngineTest()
        {
            // Set before the reset so the engine picks up this folder.
            Environment.SetEnvironmentVariable("QUALETRO_DATA", DataPath);
            EngineHost.Reset();
        }

        public void Dispose()
        {
            EngineHost.Reset();
            if (Directory.Exists(DataPath))
            {
                Directory.Delete(DataPath, true);
            }
        }
    }
}
