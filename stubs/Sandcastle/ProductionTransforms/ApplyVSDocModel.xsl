<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the documentation tools' document model transform (vs2005 style): the reflection data is kept as it
     is; the member-list options are taken and not used. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:param name="IncludeAllMembersTopic" select="'true'" />
  <xsl:param name="IncludeInheritedOverloadTopics" select="'true'" />
  <xsl:template match="@* | node()">
    <xsl:copy>
      <xsl:apply-templates select="@* | node()" />
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
