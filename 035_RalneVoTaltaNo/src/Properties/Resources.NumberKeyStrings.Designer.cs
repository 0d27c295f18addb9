#pragma warning disable 1591

namespace RalneVo.TaltaNo.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        internal static string s1814 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202543", resourceCulture);
            }
        }
        
        internal static string s1815 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202549", resourceCulture);
            }
        }
        
        internal static string s1816 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202552", resourceCulture);
            }
        }
        
        internal static string s1817 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202555", resourceCulture);
            }
        }
        
        internal static string s1818 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202558", resourceCulture);
            }
        }
        
        internal static string s1819 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202561", resourceCulture);
            }
        }
        
        internal static string s1820 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202564", resourceCulture);
            }
        }
        
        internal static string s1821 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202567", resourceCulture);
            }
        }
        
        internal static string s1822 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202570", resourceCulture);
            }
        }
        
        internal static string s1823 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202573", resourceCulture);
            }
        }
        
        internal static string s1824 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202576", resourceCulture);
            }
        }
        
        internal static string s1825 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202579", resourceCulture);
            }
        }
        
        internal static string s1826 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202582", resourceCulture);
            }
        }
        
        internal static string s1827 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202585", resourceCulture);
            }
        }
        
        internal static string s1828 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202588", resourceCulture);
            }
        }
        
        internal static string s1829 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202591", resourceCulture);
            }
        }
        
        internal static string s1830 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202594", resourceCulture);
            }
        }
        
        internal static string s1831 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202597", resourceCulture);
            }
        }
        
        internal static string s1832 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202600", resourceCulture);
            }
        }
        
        internal static string s1833 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202603", resourceCulture);
            }
        }
        
        internal static string s1834 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202606", resourceCulture);
            }
        }
        
        internal static string s1835 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202609", resourceCulture);
            }
        }
        
        internal static string s1836 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202612", resourceCulture);
            }
        }
        
        internal static string s1837 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202615", resourceCulture);
            }
        }
        
        internal static string s1838 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202618", resourceCulture);
            }
        }
        
        internal static string s1839 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202621", resourceCulture);
            }
        }
        
        internal static string s1840 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202624", resourceCulture);
            }
        }
        
        internal static string s1841 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202627", resourceCulture);
            }
        }
        
        internal static string s1842 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202630", resourceCulture);
            }
        }
        
        internal static string s1843 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202633", resourceCulture);
            }
        }
        
        internal static string s1844 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202636", resourceCulture);
            }
        }
        
        internal static string s1845 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202639", resourceCulture);
            }
        }
        
        internal static string s1846 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202642", resourceCulture);
            }
        }
        
        internal static string s1847 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202645", resourceCulture);
            }
        }
        
        internal static string s1848 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202648", resourceCulture);
            }
        }
        
        internal static string s1849 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202651", resourceCulture);
            }
        }
        
        internal static string s1850 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202654", resourceCulture);
            }
        }
        
        internal static string s1851 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202657", resourceCulture);
            }
        }
        
        internal static string s1852 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202660", resourceCulture);
            }
        }
        
        internal static string s1853 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202663", resourceCulture);
            }
        }
        
        internal static string s1854 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202666", resourceCulture);
            }
        }
        
        internal static string s1855 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202669", resourceCulture);
            }
        }
        
        internal static string s1856 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202672", resourceCulture);
            }
        }
        
        internal static string s1857 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202675", resourceCulture);
            }
        }
        
        internal static string s1858 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202678", resourceCulture);
            }
        }
        
        internal static string s1859 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202681", resourceCulture);
            }
        }
        
        internal static string s1860 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202684", resourceCulture);
            }
        }
        
        internal static string s1861 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202687", resourceCulture);
            }
        }
        
        internal static string s1862 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202690", resourceCulture);
            }
        }
        
        internal static string s1863 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202693", resourceCulture);
            }
        }
        
        internal static string s1864 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202696", resourceCulture);
            }
        }
        
        internal static string s1865 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202699", resourceCulture);
            }
        }
        
        internal static string s1866 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202702", resourceCulture);
            }
        }
        
        internal static string s1867 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202705", resourceCulture);
            }
        }
        
        internal static string s1868 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202708", resourceCulture);
            }
        }
        
        internal static string s1869 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202711", resourceCulture);
            }
        }
        
        internal static string s1870 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202714", resourceCulture);
            }
        }
        
        internal static string s1871 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202717", resourceCulture);
            }
        }
        
        internal static string s1872 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202720", resourceCulture);
            }
        }
        
        internal static string s1873 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202723", resourceCulture);
            }
        }
        
        internal static string s1874 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202726", resourceCulture);
            }
        }
        
        internal static string s1875 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202729", resourceCulture);
            }
        }
        
        internal static string s1876 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202732", resourceCulture);
            }
        }
        
        internal static string s1877 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202735", resourceCulture);
            }
        }
        
        internal static string s1878 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202738", resourceCulture);
            }
        }
        
        internal static string s1879 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202741", resourceCulture);
            }
        }
        
        internal static string s1880 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202744", resourceCulture);
            }
        }
        
        internal static string s1881 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202747", resourceCulture);
            }
        }
        
        internal static string s1882 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202750", resourceCulture);
            }
        }
        
        internal static string s1883 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202753", resourceCulture);
            }
        }
        
        internal static string s1884 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202756", resourceCulture);
            }
        }
        
        internal static string s1885 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202759", resourceCulture);
            }
        }
        
        internal static string s1886 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202762", resourceCulture);
            }
        }
        
        internal static string s1887 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202765", resourceCulture);
            }
        }
        
        internal static string s1888 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202768", resourceCulture);
            }
        }
        
        internal static string s1889 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202771", resourceCulture);
            }
        }
        
        internal static string s1890 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202774", resourceCulture);
            }
        }
        
        internal static string s1891 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202777", resourceCulture);
            }
        }
        
        internal static string s1892 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202780", resourceCulture);
            }
        }
        
        internal static string s1893 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202783", resourceCulture);
            }
        }
        
        internal static string s1894 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202786", resourceCulture);
            }
        }
        
        internal static string s1895 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202789", resourceCulture);
            }
        }
        
        internal static string s1896 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202792", resourceCulture);
            }
        }
        
        internal static string s1897 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202795", resourceCulture);
            }
        }
        
        internal static string s1898 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202798", resourceCulture);
            }
        }
        
        internal static string s1899 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202801", resourceCulture);
            }
        }
        
        internal static string s1900 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202804", resourceCulture);
            }
        }
        
        internal static string s1901 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202807", resourceCulture);
            }
        }
        
        internal static string s1902 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202810", resourceCulture);
            }
        }
        
        internal static string s1903 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202813", resourceCulture);
            }
        }
        
        internal static string s1904 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202816", resourceCulture);
            }
        }
        
        internal static string s1905 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202819", resourceCulture);
            }
        }
        
        internal static string s1906 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202822", resourceCulture);
            }
        }
        
        internal static string s1907 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202825", resourceCulture);
            }
        }
        
        internal static string s1908 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202828", resourceCulture);
            }
        }
        
        internal static string s1909 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202831", resourceCulture);
            }
        }
        
        internal static string s1910 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202834", resourceCulture);
            }
        }
        
        internal static string s1911 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202837", resourceCulture);
            }
        }
        
        internal static string s1912 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202840", resourceCulture);
            }
        }
        
        internal static string s1913 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202843", resourceCulture);
            }
        }
        
        internal static string s1914 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202846", resourceCulture);
            }
        }
        
        internal static string s1915 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202849", resourceCulture);
            }
        }
        
        internal static string s1916 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202852", resourceCulture);
            }
        }
        
        internal static string s1917 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202855", resourceCulture);
            }
        }
        
        internal static string s1918 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202858", resourceCulture);
            }
        }
        
        internal static string s1919 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202861", resourceCulture);
            }
        }
        
        internal static string s1920 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202864", resourceCulture);
            }
        }
        
        internal static string s1921 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202867", resourceCulture);
            }
        }
        
        internal static string s1922 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202870", resourceCulture);
            }
        }
        
        internal static string s1923 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202873", resourceCulture);
            }
        }
        
        internal static string s1924 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202876", resourceCulture);
            }
        }
        
        internal static string s1925 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202879", resourceCulture);
            }
        }
        
        internal static string s1926 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202882", resourceCulture);
            }
        }
        
        internal static string s1927 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202885", resourceCulture);
            }
        }
        
        internal static string s1928 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202888", resourceCulture);
            }
        }
        
        internal static string s1929 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202891", resourceCulture);
            }
        }
        
        internal static string s1930 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202894", resourceCulture);
            }
        }
        
        internal static string s1931 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202897", resourceCulture);
            }
        }
        
        internal static string s1932 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202899", resourceCulture);
            }
        }
        
        internal static string s1933 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202902", resourceCulture);
            }
        }
        
        internal static string s1934 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202902", resourceCulture);
            }
        }
        
        internal static string s1935 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202905", resourceCulture);
            }
        }
        
        internal static string s1936 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202908", resourceCulture);
            }
        }
        
        internal static string s1937 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202911", resourceCulture);
            }
        }
        
        internal static string s1938 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202914", resourceCulture);
            }
        }
        
        internal static string s1939 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202917", resourceCulture);
            }
        }
        
        internal static string s1940 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202920", resourceCulture);
            }
        }
        
        internal static string s1941 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202923", resourceCulture);
            }
        }
        
        internal static string s1942 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202926", resourceCulture);
            }
        }
        
        internal static string s1943 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202929", resourceCulture);
            }
        }
        
        internal static string s1944 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202932", resourceCulture);
            }
        }
        
        internal static string s1945 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202935", resourceCulture);
            }
        }
        
        internal static string s1946 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202938", resourceCulture);
            }
        }
        
        internal static string s1947 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202941", resourceCulture);
            }
        }
        
        internal static string s1948 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202944", resourceCulture);
            }
        }
        
        internal static string s1949 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202947", resourceCulture);
            }
        }
        
        internal static string s1950 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202950", resourceCulture);
            }
        }
        
        internal static string s1951 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202953", resourceCulture);
            }
        }
        
        internal static string s1952 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202956", resourceCulture);
            }
        }
        
        internal static string s1953 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202959", resourceCulture);
            }
        }
        
        internal static string s1954 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202962", resourceCulture);
            }
        }
        
        internal static string s1955 {
            get {
                return ResourceManager.GetString("71868088069181988148298800928674308891665441734900116033610", resourceCulture);
            }
        }
        
        internal static string s1956 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202965", resourceCulture);
            }
        }
        
        internal static string s1957 {
            get {
                return ResourceManager.GetString("7186808806918198814976541691410712877766699413496316202968", resourceCulture);
            }
        }
    }
}
