/*
 * Extracts plain text from a document through the Windows IFilter interface loaded from query.dll.
 * loadIFilter asks the native LoadIFilter for a filter for the file and turns a failure code into
 * null, and both IsParseable and Extract build on it. Extract initialises the filter, walks its
 * chunks, copies text out in buffers of up to 65536 characters, and releases the COM object in its
 * finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OfficeAPI
{
    public class DefaultParser
    {
        [DllImport("query.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        private static extern int LoadIFilter([MarshalAs(UnmanagedType.LPWStr)] string pwcsPath, [MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, ref IFilter ppIUnk);

        private static IFilter loadIFilter(string filename)
        {
            object filterClass = null;
            IFilter filter = null;

            // A nonzero HRESULT from LoadIFilter means no filter could be loaded for this path, so
            // callers get null. Passing null as the outer object requests a non-aggregated filter.
            if (LoadIFilter(filename, filterClass, ref filter) != 0)
            {
                return null;
            }
            return filter;
        }

        public static bool IsParseable(string filename)
        {
            return (loadIFilter(filename) != null);
        }

        /// <summary>
        /// Extract text using IFilter.
        /// </summary>
        /// <param name="path">The document path.</param>
        /// <returns>Text.</returns>
        public static string Extract(string path)
        {
            var txt = new StringBuilder();
            IFilter filter = null;
            try
            {
                filter = loadIFilter(path);
                if (filter == null)
                    return string.Empty;

                uint chunkId = 0;
                STAT_CHUNK statChunk = new STAT_CHUNK();

                IFILTER_INIT iflags = IFILTER_INIT.CANON_PARAGRAPHS | IFILTER_INIT.HARD_LINE_BREAKS |
                     IFILTER_INIT.CANON_HYPHENS | IFILTER_INIT.CANON_SPACES | IFILTER_INIT.APPLY_INDEX_ATTRIBUTES |
                     IFILTER_INIT.APPLY_CRAWL_ATTRIBUTES | IFILTER_INIT.APPLY_OTHER_ATTRIBUTES | IFILTER_INIT.SEARCH_LINKS |
                     IFILTER_INIT.FILTER_OWNED_VALUE_OK;
                // Any result other than S_OK aborts with an exception, and the finally block still
                // releases the filter.
                if (filter.Init(iflags, 0, null, ref chunkId) != IFilterReturnCodes.S_OK)
                {
                    throw new Exception("Problem initializing an IFilter for:\n" + path + " \n\n");
                }

                // Chunks are read until GetChunk returns anything but S_OK. Only chunks whose
                // flags equal CHUNK_TEXT are read as text.
                while (filter.GetChunk(out statChunk) == IFilterReturnCodes.S_OK)
                {
                    if (statChunk.flags == CHUNKSTATE.CHUNK_TEXT)
                    {
                        var getTextRes = IFilterReturnCodes.S_OK;
                        while (getTextRes == IFilterReturnCodes.S_OK || getTextRes == IFilterReturnCodes.FILTER_S_LAST_TEXT)
                        {
                            uint buffCharacterCount = 65536;
                            var buffer = new StringBuilder((int)buffCharacterCount);

                            // buffCharacterCount goes in as the buffer capacity and comes back as
                            // the number of characters the filter reports writing.
                            getTextRes = filter.GetText(ref buffCharacterCount, buffer);

                            if (buffCharacterCount > 0 && buffer.Length > 0)
                            {
                                // Clamps the count to what the StringBuilder holds so that
                                // ToString never reads past its end. For example, a reported 120
                                // with only 118 characters present copies 118.
                                if (buffer.Length < buffCharacterCount)
                                    buffCharacterCount = (uint)buffer.Length;

                                txt.Append(buffer.ToString(0, (int)buffCharacterCount));
                                // A space separates consecutive pieces so that text from different
                                // buffers or chunks does not run together.
                                txt.Append(" ");
                            }
                        }
                    }
                }
            }
            finally
            {
                if (filter != null)
                {
                    Marshal.ReleaseComObject(filter);
                    // After the wrapper is released, a forced collection and a wait for finalizers
                    // let any remaining runtime references to the filter be cleaned up before
                    // returning.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

            }
            return txt.ToString();
        }
    }
}
