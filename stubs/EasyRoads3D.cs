// Stand-in for the EasyRoads3D road tool: src/ only names its namespace in a using.
namespace EasyRoads3D { }
