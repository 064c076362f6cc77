/*
 * BarcodePrinter_API의 문서화를 위해 사용되는 클래스
 */
namespace BarcodePrinter_API.Comm
{
    /// <summary>
    /// Carries only the summary documentation for the namespace.
    /// </summary>
    class NamespaceDoc
    {
        /// <summary>
        /// 바코드프린터로의 연결을 제공하는 namespace입니다.
        /// </summary>
        public NamespaceDoc()
        {}
    }
}
